/*
 * Maps a primitive type to its deserialization strategy and passes the byte buffer along
 * unchanged. It covers the same eleven types as SimpleTypeSizeStrategy. Unlike the serialization
 * side, which switches on a boxed value, it chooses by Type because no value exists yet.
 */
using TorvoRix.Deserialization.Strategies;
namespace TorvoRix.Deserialization
{
    internal static class DeserializationConstants
    {
        internal static IDeserializationStrategy GetSimpleTypeStrategy(System.Type type, byte[] selreroBytes)
        {
            if (type == typeof(bool)) return new BoolDeserializationStrategy(selreroBytes);
            if (type == typeof(sbyte)) return new SByteDeserializationStrategy(selreroBytes);
            if (type == typeof(byte)) return new ByteDeserializationStrategy(selreroBytes);
            if (type == typeof(short)) return new ShortDeserializationStrategy(selreroBytes);
            if (type == typeof(ushort)) return new UShortDeserializationStrategy(selreroBytes);
            if (type == typeof(int)) return new IntDeserializationStrategy(selreroBytes);
            if (type == typeof(uint)) return new UIntDeserializationStrategy(selreroBytes);
            if (type == typeof(long)) return new LongDeserializationStrategy(selreroBytes);
            if (type == typeof(ulong)) return new ULongDeserializationStrategy(selreroBytes);
            if (type == typeof(float)) return new FloatDeserializationStrategy(selreroBytes);
            if (type == typeof(double)) return new DoubleDeserializationStrategy(selreroBytes);
            // Reached for any type outside the eleven listed, including enums and strings, which
            // have their own strategies.
            throw new TypeException($"Type {type.Name} is not a simple type!");
        }
    }
}

/*
 * Chooses the serialization strategy for a boxed primitive by pattern matching its runtime type,
 * so the value is unboxed to its exact type and passed to the matching writer. Any type not listed
 * reaches the default arm and throws.
 */
using TorvoRix.Serialization.Strategies;
namespace TorvoRix.Serialization
{
    internal static class SerializationConstants
    {
        internal static ISerializationStrategy GetSimpleTypeStrategy(object value)
        {
            return value switch
            {
                bool b => new BoolSerializationStrategy(b),
                sbyte sb => new SByteSerializationStrategy(sb),
                byte byt => new ByteSerializationStrategy(byt),
                short s => new ShortSerializationStrategy(s),
                ushort us => new UShortSerializationStrategy(us),
                int i => new IntSerializationStrategy(i),
                uint ui => new UIntSerializationStrategy(ui),
                long l => new LongSerializationStrategy(l),
                ulong ul => new ULongSerializationStrategy(ul),
                float f => new FloatSerializationStrategy(f),
                double d => new DoubleSerializationStrategy(d),
                _ => throw new TypeException($"Type {value.GetType()} is not a simple type!")
            };
        }
    }
}

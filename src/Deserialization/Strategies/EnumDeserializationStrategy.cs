/*
 * Reads an enum as its underlying integral value: the matching simple-type reader takes the bytes,
 * and the number is turned into a value of the enum type; for example, an int-backed enum takes
 * four little-endian bytes.
 */
using System;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class EnumDeserializationStrategy : IDeserializationStrategy
    {
        public EnumDeserializationStrategy(Type type, byte[] selreroBytes)
        {
            Type = type;
            SelreroBytes = selreroBytes;
        }
        private Type Type { get; }
        private byte[] SelreroBytes { get; }
        public int ReadByteCount { get; private set; }
        object IDeserializationStrategy.Deserialize()
        {
            IDeserializationStrategy underlyingStrategy = DeserializationConstants.GetSimpleTypeStrategy(Enum.GetUnderlyingType(Type), SelreroBytes);
            object value = underlyingStrategy.Deserialize();
            ReadByteCount = underlyingStrategy.ReadByteCount;
            return Enum.ToObject(Type, value);
        }
    }
}

/*
 * Reads a fixed-length array member: exactly the attribute's fixed length of elements, one after
 * the other, with no count prefix.
 */
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class FixedLengthArrayDeserializationStrategy : ArrayDeserializationStrategy, IDeserializationStrategy
    {
        public FixedLengthArrayDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, byte[] selreroBytes) : base(selreroMemberInfo, selreroBytes)
        {
        }
        object IDeserializationStrategy.Deserialize()
        {
            return DeserializeElements(GetFixedLength());
        }
        private int GetFixedLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
        }
    }
}

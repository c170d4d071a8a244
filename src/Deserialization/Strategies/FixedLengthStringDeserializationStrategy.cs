/*
 * Reads a string from a field of exactly its fixed length. The text ends at the first null; a field
 * with no null holds text too long for the writer's rule and throws.
 */
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class FixedLengthStringDeserializationStrategy : StringDeserializationStrategy, IDeserializationStrategy
    {
        public FixedLengthStringDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, byte[] selreroBytes) : base(selreroMemberInfo, selreroBytes)
        {
        }
        object IDeserializationStrategy.Deserialize()
        {
            int fixedLength = GetFixedLength();
            string paddedString = ReadString(fixedLength);
            int length = paddedString.IndexOf(StringConstants.NullTerminator);
            if (length < 0) throw new FieldLengthException($"String without terminator exceeds fixed length of {fixedLength}!");
            return paddedString.Substring(0, length);
        }
        private int GetFixedLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
        }
    }
}

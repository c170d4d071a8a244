/*
 * Writes a string into a field of exactly its fixed length. The text plus one null terminator must
 * fit, and the rest of the field is filled with nulls.
 */
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class FixedLengthStringSerializationStrategy : StringSerializationStrategy, ISerializationStrategy
    {
        public FixedLengthStringSerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance) : base(selreroMemberInfo, instance)
        {
        }
        byte[] ISerializationStrategy.Serialize()
        {
            string terminatedString = Value + StringConstants.NullTerminator;
            int fixedLength = GetFixedLength();
            int length = terminatedString.Length;
            // Example: with fixed length 5, "AB" becomes A, B and three nulls, while "ABCDE" needs
            // six characters with its terminator and throws.
            if (length > fixedLength) throw new FieldLengthException($"Length {length} exceeds fixed length of {fixedLength}!");
            string paddedString = terminatedString.PadRight(fixedLength, StringConstants.NullTerminator);
            // Lengths are checked in characters, so the byte count matches the fixed length only
            // if the default encoding uses one byte per character.
            return StringConstants.DefaultEncoding.GetBytes(paddedString);
        }
        private int GetFixedLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
        }
    }
}

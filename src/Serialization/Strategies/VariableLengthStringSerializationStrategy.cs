/*
 * Writes a null-terminated string of variable length: the text is checked against the attribute's
 * maximum, then encoded with one trailing null and no padding.
 */
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class VariableLengthStringSerializationStrategy : StringSerializationStrategy, ISerializationStrategy
    {
        public VariableLengthStringSerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance) : base(selreroMemberInfo, instance)
        {
        }
        byte[] ISerializationStrategy.Serialize()
        {
            int maximumLength = GetMaximumLength();
            int length = Value.Length;
            // The limit applies to the text without its terminator; with maximum 3, "ABC" passes
            // and produces four characters including the null.
            if (length > maximumLength) throw new FieldLengthException($"Length {length} exceeds variable maximum length of {maximumLength}");
            return StringConstants.DefaultEncoding.GetBytes(Value + StringConstants.NullTerminator);
        }
        private int GetMaximumLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<VariableLengthAttribute>().MaximumLength;
        }
    }
}

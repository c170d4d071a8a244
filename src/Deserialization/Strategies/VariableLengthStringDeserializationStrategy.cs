/*
 * Reads a null-terminated string of variable length: the text runs up to the first null, which
 * must come within the attribute's maximum, and the null is read with it.
 */
using System;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class VariableLengthStringDeserializationStrategy : StringDeserializationStrategy, IDeserializationStrategy
    {
        public VariableLengthStringDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, byte[] selreroBytes) : base(selreroMemberInfo, selreroBytes)
        {
        }
        object IDeserializationStrategy.Deserialize()
        {
            int maximumLength = GetMaximumLength();
            // Code page 1252 writes only the null character as a zero byte.
            int length = Array.IndexOf(SelreroBytes, (byte)StringConstants.NullTerminator);
            if (length < 0 || length > maximumLength) throw new FieldLengthException($"String exceeds variable maximum length of {maximumLength}");
            return ReadString(length + 1).Substring(0, length);
        }
        private int GetMaximumLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<VariableLengthAttribute>().MaximumLength;
        }
    }
}

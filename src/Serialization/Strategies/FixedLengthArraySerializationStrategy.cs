/*
 * Serializes a fixed-length array member. The element count must equal the attribute's fixed
 * length exactly, and the elements' bytes are then concatenated in index order. No count prefix or
 * padding is written.
 */
using System.Collections.Generic;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class FixedLengthArraySerializationStrategy : ArraySerializationStrategy, ISerializationStrategy
    {
        
        public FixedLengthArraySerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance) : base(selreroMemberInfo, instance)
        {
        }
        byte[] ISerializationStrategy.Serialize()
        {
            int fixedLength = GetFixedLength();
            int arrayLength = Array.Length;
            // Both shorter and longer arrays throw; for example, with fixed length 4 an array of 3
            // elements is rejected rather than padded.
            if (arrayLength != fixedLength) throw new FieldLengthException($"Length {arrayLength} exceeds fixed length of {fixedLength}");
            List<byte> bytes = new List<byte>();
            foreach (object element in Array)
            {
                // A null element would contribute no bytes, so it throws instead of silently
                // shortening the output.
                if (element == null) throw new MemberNullException($"An element was null in array {SelreroMemberInfo.Name}");
                ISerializationStrategy elementSerializationStrategy = DetermineElementSerializationStrategy(element);
                bytes.AddRange(elementSerializationStrategy.Serialize());
            }
            return bytes.ToArray();
        }
        private int GetFixedLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
        }
    }
}

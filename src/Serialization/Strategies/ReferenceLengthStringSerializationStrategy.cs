/*
 * Writes a string whose field length is held by another member of the same instance. That member's
 * value is read at serialization time, and the text must not exceed it. The field is then padded
 * with nulls to exactly that length, with no terminator added.
 */
using System.Linq;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class ReferenceLengthStringSerializationStrategy : StringSerializationStrategy, ISerializationStrategy
    {
        public ReferenceLengthStringSerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance) : base(selreroMemberInfo, instance)
        {
            Instance = instance;
        }
        private object Instance { get; }
        byte[] ISerializationStrategy.Serialize()
        {
            int referenceLength = GetReferenceLength();
            if (referenceLength < 0) throw new FieldLengthException($"Reference length for member {SelreroMemberInfo.Name} was negative!");
            int length = Value.Length;
            if (length > referenceLength) throw new FieldLengthException($"Length {length} exceeds reference maximum length of {referenceLength}");
            // Example: with reference length 4, "AB" becomes A, B, null, null, and "ABCD" fills
            // the field with no null; a reference length of 0 allows only the empty string.
            string paddedString = Value.PadRight(referenceLength, StringConstants.NullTerminator);
            return StringConstants.DefaultEncoding.GetBytes(paddedString);
        }
        private int GetReferenceLength()
        {
            string memberName = SelreroMemberInfo.GetCustomAttribute<ReferenceLengthAttribute>().SourceName;
            // Takes the first member with the source name and converts its integer value to int;
            // an unknown name makes First throw.
            return System.Convert.ToInt32(new SelreroMemberInfo(Instance.GetType().GetMember(memberName).First()).GetValue(Instance));
        }
    }
}

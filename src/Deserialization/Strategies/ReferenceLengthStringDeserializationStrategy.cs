/*
 * Reads a string whose field length is held by another member of the same instance, one that has
 * already been read. Exactly that many bytes are taken, and the nulls that padded the text are
 * dropped.
 */
using System.Linq;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class ReferenceLengthStringDeserializationStrategy : StringDeserializationStrategy, IDeserializationStrategy
    {
        public ReferenceLengthStringDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance, byte[] selreroBytes) : base(selreroMemberInfo, selreroBytes)
        {
            Instance = instance;
        }
        private object Instance { get; }
        object IDeserializationStrategy.Deserialize()
        {
            int referenceLength = GetReferenceLength();
            if (referenceLength < 0) throw new FieldLengthException($"Reference length for member {SelreroMemberInfo.Name} was negative!");
            return ReadString(referenceLength).TrimEnd(StringConstants.NullTerminator);
        }
        private int GetReferenceLength()
        {
            string memberName = SelreroMemberInfo.GetCustomAttribute<ReferenceLengthAttribute>().SourceName;
            // Reads the source as the writer does: the first member with the name, converted to int.
            return System.Convert.ToInt32(new SelreroMemberInfo(Instance.GetType().GetMember(memberName).First()).GetValue(Instance));
        }
    }
}

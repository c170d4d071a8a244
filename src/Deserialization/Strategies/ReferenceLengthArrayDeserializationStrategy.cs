/*
 * Reads an array whose length is held by another member of the same instance, one that has already
 * been read. A negative value throws; otherwise that many elements are read in order.
 */
using System.Linq;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class ReferenceLengthArrayDeserializationStrategy : ArrayDeserializationStrategy, IDeserializationStrategy
    {
        public ReferenceLengthArrayDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance, byte[] selreroBytes) : base(selreroMemberInfo, selreroBytes)
        {
            Instance = instance;
        }
        private object Instance { get; }
        object IDeserializationStrategy.Deserialize()
        {
            int referenceLength = GetReferenceLength();
            if (referenceLength < 0) throw new FieldLengthException($"Reference length for member {SelreroMemberInfo.Name} was negative!");
            return DeserializeElements(referenceLength);
        }
        private int GetReferenceLength()
        {
            string memberName = SelreroMemberInfo.GetCustomAttribute<ReferenceLengthAttribute>().SourceName;
            // Reads the source as the writer does: the first member with the name, converted to int.
            return System.Convert.ToInt32(new SelreroMemberInfo(Instance.GetType().GetMember(memberName).First()).GetValue(Instance));
        }
    }
}

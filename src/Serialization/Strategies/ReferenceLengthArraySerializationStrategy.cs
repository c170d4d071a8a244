/*
 * Serializes an array whose length is held by another member of the same instance, named in the
 * reference-length attribute. It reads that member's current value, rejects negative values, and
 * requires the array's count to match exactly. It then writes each element's bytes in order with
 * no prefix.
 */
using System.Collections.Generic;
using System.Linq;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class ReferenceLengthArraySerializationStrategy : ArraySerializationStrategy, ISerializationStrategy
    {
        
        public ReferenceLengthArraySerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance) : base(selreroMemberInfo, instance)
        {
            // The owning instance is kept so that the source member can be read at the moment of
            // serialization.
            Instance = instance;
        }
        private object Instance { get; }
        byte[] ISerializationStrategy.Serialize()
        {
            int referenceLength = GetReferenceLength();
            if (referenceLength < 0) throw new FieldLengthException($"Reference length for member {SelreroMemberInfo.Name} was negative!");
            int arrayLength = Array.Length;
            // Example: a count member holding 2 alongside a three-element array throws, so the
            // count must be updated before serializing.
            if (arrayLength != referenceLength) throw new FieldLengthException($"Length {arrayLength} exceeds fixed length of {referenceLength}");
            List<byte> bytes = new List<byte>();
            foreach (object element in Array)
            {
                ISerializationStrategy elementSerializationStrategy = DetermineElementSerializationStrategy(element);
                bytes.AddRange(elementSerializationStrategy.Serialize());
            }
            return bytes.ToArray();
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

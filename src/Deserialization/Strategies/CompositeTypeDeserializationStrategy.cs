/*
 * Fills a composite instance by walking its annotated members in the order GetSelreroMembers
 * returns them, the order the writer used. It picks a reader for each member from its member kind,
 * hands it the bytes from where the previous member ended, and stores the value it reads. String and
 * array readers get the member info, and the reference-length ones also the instance, so they can
 * read the sibling length member that was filled before them. Nested composites recurse into a new
 * instance of their type.
 */
using System;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class CompositeTypeDeserializationStrategy : IDeserializationStrategy
    {
        public CompositeTypeDeserializationStrategy(Type type, object instance, byte[] selreroBytes)
        {
            Type = type;
            Instance = instance;
            SelreroBytes = selreroBytes;
        }
        private Type Type { get; }
        private object Instance { get; }
        private byte[] SelreroBytes { get; }
        public int ReadByteCount { get; private set; }
        object IDeserializationStrategy.Deserialize()
        {
            int offset = 0;
            foreach (SelreroMemberInfo memberInfo in Type.GetSelreroMembers())
            {
                IDeserializationStrategy deserializationStrategy = DetermineDeserializationStrategy(memberInfo, SelreroBytes[offset..]);
                // A struct instance is boxed, so the value is stored into the box that is returned.
                memberInfo.SetValue(Instance, deserializationStrategy.Deserialize());
                offset += deserializationStrategy.ReadByteCount;
            }
            ReadByteCount = offset;
            return Instance;
        }
        private IDeserializationStrategy DetermineDeserializationStrategy(SelreroMemberInfo memberInfo, byte[] remainingBytes)
        {
            MemberKind memberKind = memberInfo.GetMemberKind();
            return memberKind switch
            {
                MemberKind.SimpleType => DeserializationConstants.GetSimpleTypeStrategy(memberInfo.Type, remainingBytes),
                MemberKind.FixedLengthString => new FixedLengthStringDeserializationStrategy(memberInfo, remainingBytes),
                MemberKind.VariableLengthString => new VariableLengthStringDeserializationStrategy(memberInfo, remainingBytes),
                MemberKind.ReferenceLengthString => new ReferenceLengthStringDeserializationStrategy(memberInfo, Instance, remainingBytes),
                MemberKind.FixedLengthArray => new FixedLengthArrayDeserializationStrategy(memberInfo, remainingBytes),
                MemberKind.ReferenceLengthArray => new ReferenceLengthArrayDeserializationStrategy(memberInfo, Instance, remainingBytes),
                MemberKind.Enum => new EnumDeserializationStrategy(memberInfo.Type, remainingBytes),
                MemberKind.CompositeType => new CompositeTypeDeserializationStrategy(memberInfo.Type, Activator.CreateInstance(memberInfo.Type), remainingBytes),
                _ => throw new NotSupportedException($"No deserialization strategy was found for member {memberInfo.Name}!")
            };
        }
    }
}

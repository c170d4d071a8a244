/*
 * Serializes a composite instance by walking its annotated members in the order GetSelreroMembers
 * returns them. It picks a strategy for each member from its member kind and concatenates the
 * results with no separators or field tags. Simple values and enums are passed by value, while
 * string and array strategies get the member info and the owning instance so they can read
 * attributes and sibling length members. Nested composites recurse through a new instance of this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class CompositeTypeSerializationStrategy : ISerializationStrategy
    {
        public CompositeTypeSerializationStrategy(object instance)
        {
            Type type = instance.GetType();
            if (!type.IsCompositeType()) throw new TypeException($"Type {type} is not a selrero-compatible composite type!");
            Instance = instance;
        }
        private object Instance { get; }
        byte[] ISerializationStrategy.Serialize()
        {
            List<byte> bytes = new List<byte>();
            // The byte layout follows this member order exactly, so reordering members changes the
            // format.
            foreach (SelreroMemberInfo memberInfo in Instance.GetType().GetSelreroMembers())
            {
                ISerializationStrategy serializationStrategy = DetermineSerializationStrategy(memberInfo);
                bytes.AddRange(serializationStrategy.Serialize());
            }
            return bytes.ToArray();
        }
        private ISerializationStrategy DetermineSerializationStrategy(SelreroMemberInfo memberInfo)
        {
            // Every member must be non-null, including those whose strategy reads the value again
            // itself; for example, a null string or array throws here.
            object value = memberInfo.GetValue(Instance) ?? throw new MemberNullException($"Member {memberInfo.Name} was null!");
            MemberKind memberKind = memberInfo.GetMemberKind();
            // Reference-length strategies read their sibling count at this point, so that sibling
            // must already hold the right value.
            return memberKind switch
            {
                MemberKind.SimpleType => SerializationConstants.GetSimpleTypeStrategy(value),
                MemberKind.FixedLengthString => new FixedLengthStringSerializationStrategy(memberInfo, Instance),
                MemberKind.VariableLengthString => new VariableLengthStringSerializationStrategy(memberInfo, Instance),
                MemberKind.ReferenceLengthString => new ReferenceLengthStringSerializationStrategy(memberInfo, Instance),
                MemberKind.FixedLengthArray => new FixedLengthArraySerializationStrategy(memberInfo, Instance),
                MemberKind.ReferenceLengthArray => new ReferenceLengthArraySerializationStrategy(memberInfo, Instance),
                MemberKind.Enum => new EnumSerializationStrategy(value),
                MemberKind.CompositeType => new CompositeTypeSerializationStrategy(value),
                _ => throw new NotSupportedException($"No serialization strategy was found for member {memberInfo.Name}!")
            };
        }
    }
}

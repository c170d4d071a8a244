/*
 * Sizes a composite type by choosing a size strategy for each annotated member, asking each one
 * for its size information, and combining the list with SizeInformation.AggregateSizeInformation.
 * Nested composite members recurse through a new CompositeSizeStrategy, so deep structures are
 * sized member by member down to simple types.
 */
using System;
using System.Linq;
namespace TorvoRix.SizeDetermination.Strategies
{
    internal class CompositeSizeStrategy : ISizeStrategy
    {
        public CompositeSizeStrategy(Type type)
        {
            if (!type.IsCompositeType()) throw new TypeException($"Type {type.Name} is not a composite type!");
            Type = type;
        }
        private Type Type { get; }
        public SizeInformation GetSizeInformation()
        {
            // Members are visited in the order GetSelreroMembers returns them, and the sizes are
            // collected into a list before they are aggregated.
            return SizeInformation.AggregateSizeInformation(Type.GetSelreroMembers().Select(DetermineMemberSizeStrategy).Select(sizeStrategy => sizeStrategy.GetSizeInformation()).ToList());
        }
        private static ISizeStrategy DetermineMemberSizeStrategy(SelreroMemberInfo selreroMemberInfo)
        {
            // The checks run in this order and the first match wins; a member type that matches
            // none of them throws.
            if (selreroMemberInfo.Type.IsSimpleType()) return new SimpleTypeSizeStrategy(selreroMemberInfo.Type);
            if (selreroMemberInfo.Type.IsStringType()) return new StringSizeStrategy(selreroMemberInfo);
            if (selreroMemberInfo.Type.IsArrayType()) return new ArraySizeStrategy(selreroMemberInfo);
            if (selreroMemberInfo.Type.IsEnumType()) return new EnumSizeStrategy(selreroMemberInfo.Type);
            if (selreroMemberInfo.Type.IsCompositeType()) return new CompositeSizeStrategy(selreroMemberInfo.Type);
            throw new NotSupportedException($"No size strategy was found for type {selreroMemberInfo.Name}!");
        }
    }
}

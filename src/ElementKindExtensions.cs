/*
 * Classifies the element type of an array member as simple, enum or composite, testing in that
 * order. It throws TypeException when the member is not an array or its elements fit none of the
 * three, such as string or nested array elements.
 */
using System;

namespace TorvoRix
{
    internal static class ElementKindExtensions
    {
        /// <summary>
        /// Determines the element kind of the given Selrero member.
        /// </summary>
        /// <param name="memberInfo">selrero member of which to determine the element kind</param>
        internal static ElementKind GetElementKind(this SelreroMemberInfo memberInfo)
        {
            var elementType = memberInfo.GetElementType();

            if (elementType == null)
                throw new TypeException($"Member {memberInfo} does not have elements!");

            if (elementType.IsSimpleType()) return ElementKind.SimpleType;
            if (elementType.IsEnumType()) return ElementKind.Enum;
            if (elementType.IsCompositeType()) return ElementKind.CompositeType;

            throw new TypeException($"Type {elementType} on member {memberInfo} is not a valid element type!");
        }
    }
}

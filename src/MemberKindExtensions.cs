/*
 * Maps a serialized member to the kind that decides how it is written: simple types first, then
 * strings and arrays by their length attribute, then enums and composites. Strings need a fixed,
 * variable or reference length attribute and arrays a fixed or reference one; anything else throws
 * TypeException. The attribute checks ignore inherited attributes.
 */
using System;

namespace TorvoRix
{
    internal static class MemberKindExtensions
    {
        /// <summary>
        /// Determines the member kind of the given Selrero member.
        /// </summary>
        /// <param name="memberInfo">selrero member of which to determine the member kind</param>
        internal static MemberKind GetMemberKind(this SelreroMemberInfo memberInfo)
        {
            if (memberInfo.Type.IsSimpleType()) return MemberKind.SimpleType;

            if (memberInfo.Type.IsStringType())
            {
                // When several length attributes are present, the first match in this order wins.
                // During validation, TypeValidator's length-definition check rejects such members
                // before this method is reached.
                if (memberInfo.IsFixedLength()) return MemberKind.FixedLengthString;
                if (memberInfo.IsVariableLength()) return MemberKind.VariableLengthString;
                if (memberInfo.IsReferenceLength()) return MemberKind.ReferenceLengthString;

                throw new TypeException("String must be of fixed, variable or reference length!");
            }

            if (memberInfo.Type.IsArrayType())
            {
                // A variable length attribute alone on an array falls through to the exception
                // below, since only strings may have a variable length.
                if (memberInfo.IsFixedLength())
                    return MemberKind.FixedLengthArray;
                if (memberInfo.IsReferenceLength())
                    return MemberKind.ReferenceLengthArray;

                throw new TypeException("Array must be of fixed or reference length!");
            }

            // Enum is tested before composite, but an enum cannot carry the serializable
            // attribute, because that attribute targets only classes and structs.
            if (memberInfo.Type.IsEnumType()) return MemberKind.Enum;
            if (memberInfo.Type.IsCompositeType()) return MemberKind.CompositeType;
            throw new TypeException($"{memberInfo} is not selrero-compatible!");
        }

        /// <summary>
        /// Determines if the given Selrero member is defined with a fixed length.
        /// </summary>
        /// <param name="memberInfo">selrero member of which to check fixed lengthness</param>
        private static bool IsFixedLength(this SelreroMemberInfo memberInfo)
        {
            return memberInfo.IsDefined<FixedLengthAttribute>(false);
        }

        /// <summary>
        /// Determines if the given Selrero member is defined with a variable length.
        /// </summary>
        /// <param name="memberInfo">selrero member of which to check variable lengthness</param>
        private static bool IsVariableLength(this SelreroMemberInfo memberInfo)
        {
            return memberInfo.IsDefined<VariableLengthAttribute>(false);
        }

        /// <summary>
        /// Determines if the given Selrero member has a reference length.
        /// </summary>
        /// <param name="memberInfo">selrero member of which to check reference lengthness</param>
        private static bool IsReferenceLength(this SelreroMemberInfo memberInfo)
        {
            return memberInfo.IsDefined<ReferenceLengthAttribute>(false);
        }
    }
}

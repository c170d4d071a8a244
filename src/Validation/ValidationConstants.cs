/*
 * Holds the rules for which members may carry each kind of length attribute, which member types
 * may supply a reference length, and whether a type can be constructed without arguments.
 * TypeValidator calls these during its length and constructor checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoRix.Validation
{
    internal static class ValidationConstants
    {
        /// <summary>
        /// Integer types only; bool, float and double members cannot supply a reference length.
        /// </summary>
        private static readonly IEnumerable<Type> ValidReferenceLengthTypes = new[]
        {
            typeof(sbyte),
            typeof(byte),
            typeof(short),
            typeof(ushort),
            typeof(int),
            typeof(uint),
            typeof(long),
            typeof(ulong)
        };

        internal static bool IsFixedLengthAllowed(SelreroMemberInfo selreroMemberInfo)
        {
            return selreroMemberInfo.Type.IsStringType() || selreroMemberInfo.Type.IsArrayType();
        }

        internal static bool IsVariableLengthAllowed(SelreroMemberInfo selreroMemberInfo)
        {
            return selreroMemberInfo.Type.IsStringType();
        }

        internal static bool IsReferenceLengthAllowed(SelreroMemberInfo selreroMemberInfo)
        {
            return selreroMemberInfo.Type.IsStringType() || selreroMemberInfo.Type.IsArrayType();
        }

        internal static bool IsLengthRequired(SelreroMemberInfo selreroMemberInfo)
        {
            return selreroMemberInfo.Type.IsStringType() || selreroMemberInfo.Type.IsArrayType();
        }

        internal static bool IsValidReferenceLengthSourceMember(SelreroMemberInfo selreroMemberInfo)
        {
            return ValidReferenceLengthTypes.Contains(selreroMemberInfo.Type);
        }

        internal static bool HasDefaultConstructor(Type type)
        {
            // Value types always have an implicit parameterless constructor; for classes,
            // GetConstructor with an empty type list finds only a public one.
            return type.IsValueType || type.GetConstructor(Type.EmptyTypes) != null;
        }
    }
}

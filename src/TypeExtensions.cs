/*
 * Classifies types into the categories the serializer supports (simple, string, array, enum and
 * composite) and collects a type's serialized members sorted by position. The validator, member
 * classifiers and size determination all rely on these tests, so changing a category here changes
 * what each of them accepts. Entry types, those allowed at the top level, exclude strings and
 * arrays because those need a length attribute that only a member can carry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace TorvoRix
{
    /// <summary>
    /// Provides extension methods for type-related operations.
    /// </summary>
    internal static class TypeExtensions
    {
        /// <summary>
        /// Contains all simple types as introduced by the selrero context.
        /// </summary>
        private static readonly Type[] SimpleTypes =
        {
            typeof(bool),
            typeof(sbyte),
            typeof(byte),
            typeof(short),
            typeof(ushort),
            typeof(int),
            typeof(uint),
            typeof(long),
            typeof(ulong),
            typeof(float),
            typeof(double)
        };

        /// <summary>
        /// Determines if the given type is a simple data type as per the selrero context.
        /// </summary>
        /// <param name="type">type to check simpleness of</param>
        /// <returns><code>true</code> if given type is Selrero-simple, <code>false</code> else</returns>
        internal static bool IsSimpleType(this Type type)
        {
            // Exact match only, so an enum whose underlying type is int is not simple and is
            // handled by the enum test instead.
            return SimpleTypes.Contains(type);
        }

        /// <summary>
        /// Determines if the given type is a string type as per the selrero context.
        /// </summary>
        /// <param name="type">type to check stringness of</param>
        /// <returns><code>true</code> if given type is Selrero-string, <code>false</code> else</returns>
        internal static bool IsStringType(this Type type)
        {
            return type == typeof(string);
        }

        /// <summary>
        /// Determines if the given type is an array as per the selrero context.
        /// </summary>
        /// <param name="type">type to check arrayness of</param>
        /// <returns><code>true</code> if given type is Selrero-array, <code>false</code> else</returns>
        internal static bool IsArrayType(this Type type)
        {
            return type.IsArray && type.GetElementType() != null;
        }

        /// <summary>
        /// Determines if the given type is an enum type as per the selrero context.
        /// </summary>
        /// <param name="type">type to check enumness of</param>
        /// <returns><code>true</code> if given type is Selrero-enum, <code>false</code> else</returns>
        internal static bool IsEnumType(this Type type)
        {
            return type.IsEnum;
        }

        /// <summary>
        /// Determines if the given type is a composite type as per the selrero context.
        /// </summary>
        /// <param name="type">type to check compositeness of</param>
        /// <returns><code>true</code> if given type is Selrero-composite, <code>false</code> else</returns>
        internal static bool IsCompositeType(this Type type)
        {
            // Inherited attributes are not considered, so a class deriving from a marked class
            // must be marked itself to count as composite.
            return type.IsDefined(typeof(SelreroSerializableAttribute), false);
        }

        /// <summary>
        /// Gets all Selrero-serializable members from the given type.
        /// </summary>
        /// <param name="type">to get Selrero-serializable fields and properties from</param>
        /// <returns>an enumerable containing all Selrero-serializable members</returns>
        internal static IEnumerable<SelreroMemberInfo> GetSelreroMembers(this Type type)
        {
            // The query is lazy: every enumeration repeats the reflection and builds new wrappers.
            // CheckSelreroFieldPositions calls ToArray so it can index the result.
            var fieldMembers = type.GetFields()
                .Where(f => f.IsDefined(typeof(SelreroFieldAttribute), false))
                .Select(f => new SelreroMemberInfo(f));
            var propertyMembers = type.GetProperties()
                .Where(p => p.IsDefined(typeof(SelreroFieldAttribute), false))
                .Select(p => new SelreroMemberInfo(p));

            // Fields and properties are merged before sorting, so a field at position 1 and a
            // property at position 0 come out property first. OrderBy is stable, so equal
            // positions keep fields ahead of properties.
            return fieldMembers.Concat(propertyMembers).OrderBy(m => m.Position);
        }

        /// <summary>
        /// Determines whether the given type is an entry point type for serialization and deserialization.
        /// </summary>
        /// <param name="type">to check entry pointness of</param>
        /// <returns>whether the type is a serialization or deserialization entry point as per the selrero context</returns>
        internal static bool IsEntryType(this Type type)
        {
            // Strings and arrays are left out because they are accepted only as members with a
            // length attribute, never as a top-level type.
            return IsSimpleType(type) || IsEnumType(type) || IsCompositeType(type);
        }
    }
}

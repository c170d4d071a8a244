/*
 * Computes and caches the size information of an entry type, choosing a simple, enum or composite
 * strategy by the same tests TypeExtensions uses. The cache is a shared dictionary guarded by a
 * lock that is held only while reading or writing it, never during computation. Two threads may
 * therefore compute the same type at once; the second Add fails on the duplicate key, that failure
 * is ignored, and that thread returns its own result.
 */
using TorvoRix.SizeDetermination.Strategies;
using System;
using System.Collections.Generic;

namespace TorvoRix.SizeDetermination
{
    internal static class SizeDeterminator
    {
        private static Dictionary<Type, SizeInformation> TypeSizes { get; } =
            new Dictionary<Type, SizeInformation>();

        private static object TypeSizeLock { get; } = new object();

        internal static SizeInformation DetermineSize(Type type)
        {
            // Strings and arrays are rejected here, since their size depends on a member's length
            // attribute rather than on the type alone.
            if (!type.IsEntryType())
                throw new TypeException($"Type {type.Name} is not a valid entry type.");

            lock (TypeSizeLock)
            {
                if (TypeSizes.ContainsKey(type))
                    return TypeSizes[type];
            }

            var sizeInformation = GetSizeInformation(type);
            
            lock (TypeSizeLock)
            {
                try
                {
                    TypeSizes.Add(type, sizeInformation);
                }
                catch
                {
                }
                return sizeInformation;
            }
        }

        /// <summary>
        /// Gets the size information of the type within the context of its usage in a serializable object.
        /// </summary>
        /// <param name="type">type of which to determine the size</param>
        /// <returns>size information of the given type</returns>
        private static SizeInformation GetSizeInformation(Type type)
        {
            ISizeStrategy sizeStrategy;

            if (type != null)
            {
                if (type.IsSimpleType())
                    sizeStrategy = new SimpleTypeSizeStrategy(type);
                else if (type.IsEnumType())
                    sizeStrategy = new EnumSizeStrategy(type);
                else if (type.IsCompositeType())
                    sizeStrategy = new CompositeSizeStrategy(type);
                else throw new TypeException($"No entry point size strategy found for type {type.Name}!");
            }
            else throw new TypeException("No entry point size strategy found for null!");

            return sizeStrategy.GetSizeInformation();
        }
    }
}

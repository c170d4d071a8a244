/*
 * Carries a byte size together with a flag telling whether that size is exact or only an estimate,
 * and sums several such values into one.
 */
using System.Collections.Generic;
using System.Linq;

namespace TorvoRix.SizeDetermination
{
    /// <summary>
    /// Provides information about the serializable size as well as indication of size-fixedness.
    /// </summary>
    internal struct SizeInformation
    {
        public bool IsFixedSize { get; }
        public int Size { get; }

        /// <summary>
        /// Creates a size information instance.
        /// </summary>
        /// <param name="isFixedSize">whether size is determinable</param>
        /// <param name="size">size of instance, might be fixed or an estimation</param>
        public SizeInformation(bool isFixedSize, int size)
        {
            IsFixedSize = isFixedSize;
            Size = size;
        }

        /// <summary>
        /// Sums up the given size information instances; the result is fixed only if all of them are fixed.
        /// </summary>
        /// <param name="sizeInformationEnumerable">the enumerable to aggregate</param>
        /// <returns>size information for the enumerable or its elements</returns>
        public static SizeInformation AggregateSizeInformation(IEnumerable<SizeInformation> sizeInformationEnumerable)
        {
            // Materialized once so that All and Sum do not enumerate the source twice.
            var sizeInformationArray = sizeInformationEnumerable.ToArray();

            // An empty input gives fixed size 0, and inputs (fixed, 4) and (estimated, 10) give
            // (estimated, 14). A sum past int.MaxValue throws OverflowException from Sum.
            var isFixedSize = sizeInformationArray.All(s => s.IsFixedSize);
            var size = sizeInformationArray.Sum(s => s.Size);

            return new SizeInformation(isFixedSize, size);
        }
    }
}

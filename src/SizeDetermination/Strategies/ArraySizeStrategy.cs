/*
 * Computes how many bytes an array member occupies: the element count times the size of one
 * element. The count comes either from a fixed-length attribute or from the maximum declared by a
 * reference-length attribute. The element size comes from a simple, enum or composite size
 * strategy chosen by the element type. The result is flagged fixed only when the member carries
 * the fixed-length attribute and the element size is fixed.
 */
using System;
namespace TorvoRix.SizeDetermination.Strategies
{
    internal class ArraySizeStrategy : ISizeStrategy
    {
        public ArraySizeStrategy(SelreroMemberInfo selreroMemberInfo)
        {
            // Checked up front so that the later steps can assume the member has an element type.
            if (!selreroMemberInfo.Type.IsArrayType()) throw new TypeException($"Type {selreroMemberInfo.Type.Name} is not an array!");
            SelreroMemberInfo = selreroMemberInfo;
        }
        private SelreroMemberInfo SelreroMemberInfo { get; }
        public SizeInformation GetSizeInformation()
        {
            int length = DetermineLength();
            SizeInformation elementSizeInformation = DetermineElementSizeStrategy().GetSizeInformation();
            // Example: a fixed array of 3 ints gives 3 * 4 = 12 bytes, flagged fixed. A
            // reference-length array with maximum 10 of shorts gives 10 * 2 = 20 bytes, not fixed,
            // as an upper bound, and so does a fixed array whose element size is an upper bound.
            return new SizeInformation(IsFixedLengthArray() && elementSizeInformation.IsFixedSize, length*elementSizeInformation.Size);
        }
        private int DetermineLength()
        {
            if (SelreroMemberInfo != null)
            {
                // Fixed length is tested first, so a member carrying both attributes is sized by
                // its fixed count.
                if (IsFixedLengthArray()) return GetFixedLength();
                if (IsReferenceLengthArray()) return GetReferenceLength();
            }
            throw new NotSupportedException($"Could not find length for {(SelreroMemberInfo != null ? $"array {SelreroMemberInfo.Name}" : "null array")}!");
        }
        private bool IsFixedLengthArray()
        {
            return SelreroMemberInfo.IsDefined<FixedLengthAttribute>();
        }
        private int GetFixedLength()
        {
            return SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
        }
        private bool IsReferenceLengthArray()
        {
            return SelreroMemberInfo.IsDefined<ReferenceLengthAttribute>();
        }
        private int GetReferenceLength()
        {
            // Uses the declared maximum rather than the value of the referenced member, because
            // this strategy holds only member info and no instance to read from.
            return SelreroMemberInfo.GetCustomAttribute<ReferenceLengthAttribute>().MaximumLength;
        }
        private ISizeStrategy DetermineElementSizeStrategy()
        {
            Type? elementType = SelreroMemberInfo.GetElementType();
            if (elementType != null)
            {
                // Only these three element categories are sized; string or nested array elements,
                // or a null element type, fall through to the exception.
                if (elementType.IsSimpleType()) return new SimpleTypeSizeStrategy(elementType);
                if (elementType.IsEnumType()) return new EnumSizeStrategy(elementType);
                if (elementType.IsCompositeType()) return new CompositeSizeStrategy(elementType);
            }
            throw new NotSupportedException($"Could not find size strategy for element type {elementType?.Name}!");
        }
    }
}

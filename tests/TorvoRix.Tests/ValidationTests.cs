/*
 * TypeValidator's rules, reached through the public entry points: each type below breaks one rule
 * and is refused with ConstraintException before any bytes or sizes are worked out.
 */
using System;
using Xunit;

namespace TorvoRix.Tests
{
    /// <summary>
    /// Checks that the serialization utilities refuse malformed type layouts. Each nested fixture
    /// class departs from a valid layout in one visible way. A theory passes every fixture's Type
    /// to DetermineSize and expects ConstraintException, and a separate fact shows that Serialize
    /// and Deserialize refuse invalid types too.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>
        /// NotMarked has a field attribute but lacks the class-level SelreroSerializable attribute;
        /// NoMembers on the next line is the reverse, marked but with no attributed field.
        /// </summary>
        public class NotMarked { [SelreroField(0)] public int A; }
        [SelreroSerializable] public class NoMembers { public int A; }
        /// <summary>
        /// Decimal is refused as a member type, and string is refused as an array element type even
        /// with a fixed length of one.
        /// </summary>
        [SelreroSerializable] public class IllegalMemberType { [SelreroField(0)] public decimal A; }
        [SelreroSerializable] public class IllegalElementType { [SelreroField(0), FixedLength(1)] public string[] A; }
        /// <summary>
        /// Positions run 0 then 2, so position 1 is never used.
        /// </summary>
        [SelreroSerializable] public class PositionGap { [SelreroField(0)] public int A; [SelreroField(2)] public int B; }
        /// <summary>
        /// These length cases cover a string with no length attribute, one with two length
        /// attributes, lengths on types that don't take them, and lengths of zero.
        /// </summary>
        [SelreroSerializable] public class StringWithoutLength { [SelreroField(0)] public string A; }
        [SelreroSerializable] public class TwoLengths { [SelreroField(0), FixedLength(2), VariableLength(2)] public string A; }
        [SelreroSerializable] public class FixedLengthOnInt { [SelreroField(0), FixedLength(2)] public int A; }
        [SelreroSerializable] public class ZeroFixedLength { [SelreroField(0), FixedLength(0)] public string A; }
        [SelreroSerializable] public class VariableLengthOnArray { [SelreroField(0), VariableLength(2)] public int[] A; }
        [SelreroSerializable] public class ZeroVariableLength { [SelreroField(0), VariableLength(0)] public string A; }
        /// <summary>
        /// ReferenceLength names another member as the length source; these cases use it on an int,
        /// name a member that doesn't exist, use a float source, and declare the source at a later
        /// position than the member it sizes.
        /// </summary>
        [SelreroSerializable] public class ReferenceLengthOnInt { [SelreroField(0)] public int N; [SelreroField(1), ReferenceLength(nameof(N), 2)] public int A; }
        [SelreroSerializable] public class MissingSource { [SelreroField(0), ReferenceLength("Nothing", 2)] public string A; }
        [SelreroSerializable] public class FloatSource { [SelreroField(0)] public float N; [SelreroField(1), ReferenceLength(nameof(N), 2)] public string A; }
        [SelreroSerializable] public class SourceAfterMember { [SelreroField(0), ReferenceLength(nameof(N), 2)] public string A; [SelreroField(1)] public int N; }
        /// <summary>
        /// The only constructor takes an argument.
        /// </summary>
        [SelreroSerializable] public class NoDefaultConstructor { public NoDefaultConstructor(int a) => A = a; [SelreroField(0)] public int A; }
        /// <summary>
        /// InvalidNested is refused only because of the type it holds, while SelfNesting holds its
        /// own type.
        /// </summary>
        [SelreroSerializable] public class InvalidNested { [SelreroField(0)] public StringWithoutLength A; }
        [SelreroSerializable] public class SelfNesting { [SelreroField(0)] public SelfNesting A; }

        [Theory]
        [InlineData(typeof(NotMarked))]
        [InlineData(typeof(NoMembers))]
        [InlineData(typeof(IllegalMemberType))]
        [InlineData(typeof(IllegalElementType))]
        [InlineData(typeof(PositionGap))]
        [InlineData(typeof(StringWithoutLength))]
        [InlineData(typeof(TwoLengths))]
        [InlineData(typeof(FixedLengthOnInt))]
        [InlineData(typeof(ZeroFixedLength))]
        [InlineData(typeof(VariableLengthOnArray))]
        [InlineData(typeof(ZeroVariableLength))]
        [InlineData(typeof(ReferenceLengthOnInt))]
        [InlineData(typeof(MissingSource))]
        [InlineData(typeof(FloatSource))]
        [InlineData(typeof(SourceAfterMember))]
        [InlineData(typeof(NoDefaultConstructor))]
        [InlineData(typeof(InvalidNested))]
        [InlineData(typeof(SelfNesting))]
        public void DetermineSize_RefusesTypeBreakingARule(Type type)
        {
            // DetermineSize takes a Type, so fixtures such as NoDefaultConstructor are checked
            // without creating an instance.
            Assert.Throws<ConstraintException>(() => SelreroSerialUtilities.DetermineSize(type));
        }

        [Fact]
        public void SerializeAndDeserialize_ValidateTheirTypes()
        {
            // NotMarked can be created and passed in, yet Serialize still refuses it for the
            // missing class attribute.
            Assert.Throws<ConstraintException>(() => SelreroSerialUtilities.Serialize(new NotMarked()));
            // Deserialize is given a zeroed eight-byte buffer and must still refuse PositionGap.
            Assert.Throws<ConstraintException>(() => SelreroSerialUtilities.Deserialize<PositionGap>(new byte[8]));
        }
    }
}

/*
 * Deserialize and DeserializeInto through SelreroSerialUtilities: what Serialize wrote reads back
 * equal, for a composite holding every member kind or inheriting members, for each simple, enum and
 * struct entry type and for reference lengths with a short source, then the reader rules and error
 * paths.
 */
using Xunit;

namespace TorvoRix.Tests
{
    public class DeserializationTests
    {
        private static void AssertEqual(AllKinds expected, AllKinds actual)
        {
            Assert.Equal(
                (expected.Count, expected.Mode, expected.Pair, expected.Fixed, expected.Variable, expected.Reference, expected.Ratio),
                (actual.Count, actual.Mode, actual.Pair, actual.Fixed, actual.Variable, actual.Reference, actual.Ratio));
            Assert.Equal(expected.Numbers, actual.Numbers);
            Assert.Equal(expected.Modes, actual.Modes);
            Assert.Equal(expected.Pairs, actual.Pairs);
        }

        private static T RoundTrip<T>(T value) where T : new()
        {
            return SelreroSerialUtilities.Deserialize<T>(SelreroSerialUtilities.Serialize(value));
        }

        [Fact]
        public void Deserialize_ReadsBackWhatSerializeWrote()
        {
            var sample = AllKinds.Sample();
            AssertEqual(sample, RoundTrip(sample));
            // Members declared on a base class of the serialized type.
            var derived = RoundTrip(new Derived { Id = 5, Extra = -3 });
            Assert.Equal((5, (short)-3), (derived.Id, derived.Extra));
        }

        [Fact]
        public void DeserializeInto_FillsTheCallersInstance()
        {
            // The target's own count differs, so the reference-length members must use the count
            // just read from the bytes.
            var sample = AllKinds.Sample();
            sample.Count = 1;
            sample.Pairs = new[] { new Pair { A = 9, B = -9 } };
            var target = AllKinds.Sample();
            var original = target;
            SelreroSerialUtilities.DeserializeInto(ref target, SelreroSerialUtilities.Serialize(sample));
            Assert.Same(original, target);
            AssertEqual(sample, target);
        }

        [Fact]
        public void Deserialize_RoundTripsEachSimpleEnumAndStructEntryType()
        {
            Assert.True(RoundTrip(true));
            Assert.Equal(sbyte.MinValue, RoundTrip(sbyte.MinValue));
            Assert.Equal(byte.MaxValue, RoundTrip(byte.MaxValue));
            Assert.Equal(short.MinValue, RoundTrip(short.MinValue));
            Assert.Equal(ushort.MaxValue, RoundTrip(ushort.MaxValue));
            Assert.Equal(int.MinValue, RoundTrip(int.MinValue));
            Assert.Equal(uint.MaxValue, RoundTrip(uint.MaxValue));
            Assert.Equal(long.MinValue, RoundTrip(long.MinValue));
            Assert.Equal(ulong.MaxValue, RoundTrip(ulong.MaxValue));
            Assert.Equal(-1.5f, RoundTrip(-1.5f));
            Assert.Equal(double.Epsilon, RoundTrip(double.Epsilon));
            Assert.Equal(Mode.On, RoundTrip(Mode.On));
            var pair = new Pair { A = 7, B = -7 };
            Assert.Equal(pair, RoundTrip(pair));
            var target = new Pair();
            SelreroSerialUtilities.DeserializeInto(ref target, SelreroSerialUtilities.Serialize(pair));
            Assert.Equal(pair, target);
            // A reference length whose source is a short rather than an int.
            var shortReference = RoundTrip(new ShortReference { Length = 2, Text = "ab", Values = new byte[] { 1, 2 } });
            Assert.Equal("ab", shortReference.Text);
            Assert.Equal(new byte[] { 1, 2 }, shortReference.Values);
        }

        [Fact]
        public void Deserialize_RejectsStringsPastTheirLengthAndNegativeReferenceLengths()
        {
            // A fixed field of four bytes with no terminator in it.
            Assert.Throws<FieldLengthException>(() =>
                SelreroSerialUtilities.Deserialize<FixedOnly>(System.Convert.FromHexString("0000000000000000" + "414243" + "00000000")));
            // Five characters before the terminator, one past the maximum of four.
            Assert.Throws<FieldLengthException>(() =>
                SelreroSerialUtilities.Deserialize<VariableString>(System.Convert.FromHexString("414243444500")));
            Assert.Throws<FieldLengthException>(() =>
                SelreroSerialUtilities.Deserialize<ReferenceString>(System.Convert.FromHexString("FFFFFFFF")));
            Assert.Throws<FieldLengthException>(() =>
                SelreroSerialUtilities.Deserialize<ReferenceArray>(System.Convert.FromHexString("FFFFFFFF")));
        }

        [Fact]
        public void Deserialize_ReportsArrayElementClassWithoutDefaultConstructor()
        {
            var bytes = SelreroSerialUtilities.Serialize(new NodeHolder { Nodes = new[] { new Node(5) } });
            Assert.Throws<InstantiationException>(() => SelreroSerialUtilities.Deserialize<NodeHolder>(bytes));
        }
    }
}

/*
 * Serialize through SelreroSerialUtilities: the documented bytes for a simple value, an enum and a
 * composite holding every member kind, then the length, null-member and null-argument errors the
 * writers and the entry points raise.
 */
using System;
using Xunit;

namespace TorvoRix.Tests
{
    public class SerializationTests
    {
        [Fact]
        public void Serialize_WritesLittleEndianBytesForEveryKind()
        {
            // The int is written lowest byte first.
            Assert.Equal(Convert.FromHexString("78563412"), SelreroSerialUtilities.Serialize(0x12345678));
            // Mode is ushort-backed, so On = 0x0102 becomes the two bytes 02 01.
            Assert.Equal(Convert.FromHexString("0201"), SelreroSerialUtilities.Serialize(Mode.On));
            // Reading the groups in order: Count 3; Mode; Pair 0xFE and -2; "ab" padded to 4;
            // "xyz" plus its null; "é" as E9 padded to Count's 3 bytes; shorts -1 and 0x1234; Mode
            // On then Off; three pairs; 1.0.
            Assert.Equal(Convert.FromHexString(
                    "03000000" + "0201" + "FEFE" + "61620000" + "78797A00" + "E90000" + "FFFF3412" + "02010000" +
                    "01020304" + "05FF" + "000000000000F03F"),
                SelreroSerialUtilities.Serialize(AllKinds.Sample()));
        }

        [Fact]
        public void Serialize_RejectsLengthsOutsideTheirAttribute()
        {
            static void Throws(Action<AllKinds> change)
            {
                var sample = AllKinds.Sample();
                change(sample);
                Assert.Throws<FieldLengthException>(() => SelreroSerialUtilities.Serialize(sample));
            }

            Throws(s => s.Fixed = "abcd"); // no room left for the terminator
            // Six characters is over Variable's maximum of five.
            Throws(s => s.Variable = "abcdef");
            // Four bytes will not fit the field of Count = 3 bytes.
            Throws(s => s.Reference = "abcd");
            // One element, where FixedLength(2) requires exactly two.
            Throws(s => s.Numbers = new short[] { 1 });
            // Two pairs, while Count says three.
            Throws(s => s.Pairs = new Pair[2]);
            // A negative Count makes the Reference string's length invalid before any bytes are
            // written for it.
            Throws(s => s.Count = -1);
            Assert.Throws<FieldLengthException>(() =>
                SelreroSerialUtilities.Serialize(new ReferenceArray { Length = -1, Values = new int[0] }));
        }

        [Fact]
        public void Serialize_RejectsNullMembersAndElements()
        {
            var sample = AllKinds.Sample();
            sample.Variable = null;
            Assert.Throws<MemberNullException>(() => SelreroSerialUtilities.Serialize(sample));
            // A null element inside an array also throws, as well as a null member.
            Assert.Throws<MemberNullException>(() => SelreroSerialUtilities.Serialize(new NodeHolder { Nodes = new Node[1] }));
        }

        [Fact]
        public void EntryPoints_RejectNullArguments()
        {
            var target = new AllKinds();
            AllKinds nullTarget = null;
            Assert.Throws<ArgumentNullException>(() => SelreroSerialUtilities.Serialize(null));
            Assert.Throws<ArgumentNullException>(() => SelreroSerialUtilities.Deserialize<AllKinds>(null));
            Assert.Throws<ArgumentNullException>(() => SelreroSerialUtilities.DeserializeInto(ref target, null));
            // A null target throws even when the byte array is empty.
            Assert.Throws<ArgumentNullException>(() => SelreroSerialUtilities.DeserializeInto(ref nullTarget, new byte[0]));
            Assert.Throws<ArgumentNullException>(() => SelreroSerialUtilities.DetermineSize(null));
        }
    }
}

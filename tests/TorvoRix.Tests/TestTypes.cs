/*
 * Annotated types shared by the tests: AllKinds holds every member kind, and the small types
 * beside it each carry one feature that a test needs on its own.
 */
namespace TorvoRix.Tests
{
    /// <summary>
    /// Being ushort-backed, a Mode value is two bytes, and On's two bytes differ, so the output
    /// shows their order as 02 01.
    /// </summary>
    public enum Mode : ushort
    {
        Off,
        On = 0x0102
    }

    [SelreroSerializable]
    public struct Pair
    {
        [SelreroField(0)] public byte A;
        /// <summary>
        /// As an sbyte, -2 is written as FE.
        /// </summary>
        [SelreroField(1)] public sbyte B;
    }

    [SelreroSerializable]
    public class AllKinds
    {
        [SelreroField(0)] public int Count;
        [SelreroField(1)] public Mode Mode;
        [SelreroField(2)] public Pair Pair;
        [SelreroField(3), FixedLength(4)] public string Fixed;
        [SelreroField(4), VariableLength(5)] public string Variable;
        /// <summary>
        /// The length source Count has a lower field index, so it is read first. The second
        /// argument is the byte count DetermineSize adds for this member; the AllKinds size test
        /// counts 8 for it.
        /// </summary>
        [SelreroField(5), ReferenceLength(nameof(Count), 8)] public string Reference;
        [SelreroField(6), FixedLength(2)] public short[] Numbers;
        [SelreroField(7), FixedLength(2)] public Mode[] Modes;
        [SelreroField(8), ReferenceLength(nameof(Count), 8)] public Pair[] Pairs;
        /// <summary>
        /// A property serialized like the fields.
        /// </summary>
        [SelreroField(9)] public double Ratio { get; set; }

        /// <summary>
        /// Count = 3 matches the three Pairs and gives "é" a 3-byte field, so Serialize accepts
        /// this sample.
        /// </summary>
        public static AllKinds Sample() => new AllKinds
        {
            Count = 3, Mode = Mode.On, Pair = new Pair { A = 0xFE, B = -2 }, Fixed = "ab", Variable = "xyz",
            Reference = "é", Numbers = new short[] { -1, 0x1234 }, Modes = new[] { Mode.On, Mode.Off },
            Pairs = new[] { new Pair { A = 1, B = 2 }, new Pair { A = 3, B = 4 }, new Pair { A = 5, B = -1 } },
            Ratio = 1.0
        };
    }

    [SelreroSerializable]
    public class FixedOnly
    {
        [SelreroField(0)] public long Id;
        /// <summary>
        /// Holds at most two characters, since the terminator needs the third byte.
        /// </summary>
        [SelreroField(1), FixedLength(3)] public string Code;
        [SelreroField(2), FixedLength(2)] public Pair[] Pairs;
    }

    [SelreroSerializable]
    public class VariableString
    {
        [SelreroField(0), VariableLength(4)] public string Text;
    }

    [SelreroSerializable]
    public class ReferenceString
    {
        [SelreroField(0)] public int Length;
        [SelreroField(1), ReferenceLength(nameof(Length), 6)] public string Text;
    }

    [SelreroSerializable]
    public class ReferenceArray
    {
        [SelreroField(0)] public int Length;
        [SelreroField(1), ReferenceLength(nameof(Length), 3)] public int[] Values;
    }

    [SelreroSerializable]
    public class ShortReference
    {
        /// <summary>
        /// A short length source; both reference readers convert it with Convert.ToInt32.
        /// </summary>
        [SelreroField(0)] public short Length;
        [SelreroField(1), ReferenceLength(nameof(Length), 4)] public string Text;
        [SelreroField(2), ReferenceLength(nameof(Length), 4)] public byte[] Values;
    }

    [SelreroSerializable]
    public class Node
    {
        /// <summary>
        /// The only constructor takes an argument, so reading a Node array element throws
        /// InstantiationException.
        /// </summary>
        public Node(int value) => Value = value;
        [SelreroField(0)] public int Value;
    }

    [SelreroSerializable]
    public class NodeHolder
    {
        [SelreroField(0), FixedLength(1)] public Node[] Nodes;
    }

    /// <summary>
    /// Not marked SelreroSerializable, yet Id is written and read through Derived.
    /// </summary>
    public class Base
    {
        [SelreroField(0)] public int Id;
    }

    [SelreroSerializable]
    public class Derived : Base
    {
        [SelreroField(1)] public short Extra { get; set; }
    }

    [SelreroSerializable]
    public class VariableElements
    {
        /// <summary>
        /// The elements hold a variable-length string, so even this fixed-length array gives the
        /// estimate -(2 * (4 + 1)).
        /// </summary>
        [SelreroField(0), FixedLength(2)] public VariableString[] Items;
    }
}

/*
 * The example's annotated type, holding a simple value, an enum, a nested struct, a variable-length
 * string and a fixed-length array.
 */
namespace TorvoRix.Example
{
    [SelreroSerializable]
    internal class Shape
    {
        [SelreroField(0)] public int Id;
        [SelreroField(1)] public Color Color;
        [SelreroField(2)] public Point Origin;
        [SelreroField(3), VariableLength(10)] public string Name;
        [SelreroField(4), FixedLength(3)] public byte[] Weights;
    }
}

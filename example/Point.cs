/*
 * A nested struct of the example: two shorts, written one after the other.
 */
namespace TorvoRix.Example
{
    [SelreroSerializable]
    internal struct Point
    {
        [SelreroField(0)] public short X;
        [SelreroField(1)] public short Y;
    }
}

/*
 * A byte-backed enum of the example, written as its one underlying byte.
 */
namespace TorvoRix.Example
{
    internal enum Color : byte
    {
        Red,
        Green,
        Blue
    }
}

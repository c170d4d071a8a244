/*
 * Common surface of every reader: a strategy is built around the bytes that start at its value,
 * Deserialize returns that value, and ReadByteCount then tells how many of the bytes it took, so
 * the composite and array readers know where the next value starts.
 */
namespace TorvoRix.Deserialization.Strategies
{
    internal interface IDeserializationStrategy
    {
        int ReadByteCount { get; }
        object Deserialize();
    }
}

/*
 * Common surface of every writer: a strategy is built around one value or member and returns that
 * value's Selrero bytes.
 */
namespace TorvoRix.Serialization.Strategies
{
    internal interface ISerializationStrategy
    {
        byte[] Serialize();
    }
}

/*
 * Template for primitive writers. Each subclass produces its value's bytes in machine order, and
 * Serialize reverses them on big-endian machines so that the output is little-endian.
 */
using System;
namespace TorvoRix.Serialization.Strategies
{
    internal abstract class SimpleTypeSerializationStrategy<T> : ISerializationStrategy where T : struct
    {
        protected abstract byte[] ConvertValueToBytes();
        protected SimpleTypeSerializationStrategy(T value)
        {
            Type type = value.GetType();
            if (!type.IsSimpleType()) throw new TypeException($"Type {type.Name} is not a simple type!");
            Value = value;
        }
        protected T Value { get; }
        byte[] ISerializationStrategy.Serialize()
        {
            byte[] bytes = ConvertValueToBytes();
            // The reversal happens in place on the array the subclass returned.
            if(!BitConverter.IsLittleEndian) Array.Reverse(bytes);
            return bytes;
        }
    }
}

/*
 * Template for primitive readers. It takes as many bytes as the type is wide, reverses them on
 * big-endian machines so that the little-endian input is in machine order, and lets each subclass
 * turn them into its value.
 */
using System;
using TorvoRix.SizeDetermination.Strategies;
namespace TorvoRix.Deserialization.Strategies
{
    internal abstract class SimpleTypeDeserializationStrategy<T> : IDeserializationStrategy where T : struct
    {
        protected abstract T ConvertBytesToValue(byte[] bytes);
        protected SimpleTypeDeserializationStrategy(byte[] selreroBytes)
        {
            SelreroBytes = selreroBytes;
            ReadByteCount = new SimpleTypeSizeStrategy(typeof(T)).GetSizeInformation().Size;
        }
        private byte[] SelreroBytes { get; }
        public int ReadByteCount { get; }
        object IDeserializationStrategy.Deserialize()
        {
            // The range copies the bytes, so the reversal leaves the input untouched; input shorter
            // than the type's width throws here.
            byte[] bytes = SelreroBytes[..ReadByteCount];
            if (!BitConverter.IsLittleEndian) Array.Reverse(bytes);
            return ConvertBytesToValue(bytes);
        }
    }
}

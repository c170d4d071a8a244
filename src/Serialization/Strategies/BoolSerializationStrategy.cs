/*
 * One writer per supported primitive, each turning its value into bytes for the base class to put
 * in order. Most use BitConverter.GetBytes, which yields machine-order bytes of the type's natural
 * width. The two single-byte types build a one-element array directly.
 */
using System;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class BoolSerializationStrategy : SimpleTypeSerializationStrategy<bool>
    {
        public BoolSerializationStrategy(bool value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // BitConverter writes true as a single byte 1 and false as 0.
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class SByteSerializationStrategy : SimpleTypeSerializationStrategy<sbyte>
    {
        public SByteSerializationStrategy(sbyte value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // The unchecked cast keeps the two's-complement bit pattern, so -1 becomes 0xFF and
            // -128 becomes 0x80.
            return new[] { unchecked((byte)Value) };
        }
    }
    internal sealed class ByteSerializationStrategy : SimpleTypeSerializationStrategy<byte>
    {
        public ByteSerializationStrategy(byte value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // A single byte needs no ordering, since reversing a one-element array leaves it
            // unchanged.
            return new[] {Value};
        }
    }
    internal sealed class ShortSerializationStrategy : SimpleTypeSerializationStrategy<short>
    {
        public ShortSerializationStrategy(short value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // Example: 0x1234 comes out as two bytes; after the base class orders them the output
            // is 0x34, 0x12.
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class UShortSerializationStrategy : SimpleTypeSerializationStrategy<ushort>
    {
        public UShortSerializationStrategy(ushort value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class IntSerializationStrategy : SimpleTypeSerializationStrategy<int>
    {
        public IntSerializationStrategy(int value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class UIntSerializationStrategy : SimpleTypeSerializationStrategy<uint>
    {
        public UIntSerializationStrategy(uint value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // An unsigned value keeps its bit pattern, so uint.MaxValue becomes four 0xFF bytes.
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class LongSerializationStrategy : SimpleTypeSerializationStrategy<long>
    {
        public LongSerializationStrategy(long value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class ULongSerializationStrategy : SimpleTypeSerializationStrategy<ulong>
    {
        public ULongSerializationStrategy(ulong value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class FloatSerializationStrategy : SimpleTypeSerializationStrategy<float>
    {
        public FloatSerializationStrategy(float value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // Produces the four IEEE 754 single-precision bytes; 1.0f ends up as 00 00 80 3F once
            // in little-endian order.
            return BitConverter.GetBytes(Value);
        }
    }
    internal sealed class DoubleSerializationStrategy : SimpleTypeSerializationStrategy<double>
    { 
        public DoubleSerializationStrategy(double value) : base(value)
        {
        }
        protected override byte[] ConvertValueToBytes()
        {
            // Produces the eight IEEE 754 double-precision bytes.
            return BitConverter.GetBytes(Value);
        }
    }
}

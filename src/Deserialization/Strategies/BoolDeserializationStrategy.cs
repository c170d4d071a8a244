/*
 * One reader per supported primitive, each turning the bytes its base class has put in machine
 * order back into its value. Most use BitConverter; the two single-byte types take the byte
 * directly.
 */
using System;
namespace TorvoRix.Deserialization.Strategies
{
    internal sealed class BoolDeserializationStrategy : SimpleTypeDeserializationStrategy<bool>
    {
        /// <summary>
        /// Each constructor only passes the input on. The base sets ReadByteCount from the width of
        /// the type, so the owning composite or array reader knows where the next value starts.
        /// </summary>
        public BoolDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override bool ConvertBytesToValue(byte[] bytes)
        {
            // Any nonzero byte reads as true, the byte 1 that the writer produces among them.
            return BitConverter.ToBoolean(bytes, 0);
        }
    }
    internal sealed class SByteDeserializationStrategy : SimpleTypeDeserializationStrategy<sbyte>
    {
        public SByteDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        /// <summary>
        /// For example, a written sbyte of -2 arrives as the byte FE and reads back as -2.
        /// </summary>
        protected override sbyte ConvertBytesToValue(byte[] bytes)
        {
            // The unchecked cast restores the two's-complement value, so 0xFF becomes -1.
            return unchecked((sbyte)bytes[0]);
        }
    }
    internal sealed class ByteDeserializationStrategy : SimpleTypeDeserializationStrategy<byte>
    {
        public ByteDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override byte ConvertBytesToValue(byte[] bytes)
        {
            // A single byte reads the same in either byte order, so no conversion is needed.
            return bytes[0];
        }
    }
    internal sealed class ShortDeserializationStrategy : SimpleTypeDeserializationStrategy<short>
    {
        public ShortDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override short ConvertBytesToValue(byte[] bytes)
        {
            // The base has already put the bytes in machine order, so BitConverter reads
            // little-endian input on any machine: FF FF gives -1, and 34 12 gives 0x1234.
            return BitConverter.ToInt16(bytes, 0);
        }
    }
    internal sealed class UShortDeserializationStrategy : SimpleTypeDeserializationStrategy<ushort>
    {
        public UShortDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override ushort ConvertBytesToValue(byte[] bytes)
        {
            // Reads two bytes; for example, FF FF gives 65535.
            return BitConverter.ToUInt16(bytes, 0);
        }
    }
    internal sealed class IntDeserializationStrategy : SimpleTypeDeserializationStrategy<int>
    {
        public IntDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override int ConvertBytesToValue(byte[] bytes)
        {
            // Reads four bytes: 78 56 34 12 gives 0x12345678, the value the serialization test
            // writes as those bytes.
            return BitConverter.ToInt32(bytes, 0);
        }
    }
    internal sealed class UIntDeserializationStrategy : SimpleTypeDeserializationStrategy<uint>
    {
        public UIntDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override uint ConvertBytesToValue(byte[] bytes)
        {
            // Reads four bytes; FF FF FF FF gives 4294967295 rather than -1.
            return BitConverter.ToUInt32(bytes, 0);
        }
    }
    internal sealed class LongDeserializationStrategy : SimpleTypeDeserializationStrategy<long>
    {
        public LongDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override long ConvertBytesToValue(byte[] bytes)
        {
            // Reads eight bytes, lowest first.
            return BitConverter.ToInt64(bytes, 0);
        }
    }
    internal sealed class ULongDeserializationStrategy : SimpleTypeDeserializationStrategy<ulong>
    {
        public ULongDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override ulong ConvertBytesToValue(byte[] bytes)
        {
            // Reads eight bytes; all of them FF gives ulong.MaxValue.
            return BitConverter.ToUInt64(bytes, 0);
        }
    }
    internal sealed class FloatDeserializationStrategy : SimpleTypeDeserializationStrategy<float>
    {
        public FloatDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override float ConvertBytesToValue(byte[] bytes)
        {
            // The four bytes are read as an IEEE 754 single.
            return BitConverter.ToSingle(bytes, 0);
        }
    }
    internal sealed class DoubleDeserializationStrategy : SimpleTypeDeserializationStrategy<double>
    {
        public DoubleDeserializationStrategy(byte[] selreroBytes) : base(selreroBytes)
        {
        }
        protected override double ConvertBytesToValue(byte[] bytes)
        {
            // The eight bytes are read as an IEEE 754 double: 00 00 00 00 00 00 F0 3F gives 1.0.
            return BitConverter.ToDouble(bytes, 0);
        }
    }
}

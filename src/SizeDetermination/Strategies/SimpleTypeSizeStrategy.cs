/*
 * Maps each supported primitive type to its fixed width in bytes: one for bool, sbyte and byte,
 * two for the 16-bit integers, four for the 32-bit integers and float, and eight for the 64-bit
 * integers and double.
 */
using System;
namespace TorvoRix.SizeDetermination.Strategies
{
    internal sealed class SimpleTypeSizeStrategy : ISizeStrategy
    {
        public SimpleTypeSizeStrategy(Type type)
        {
            if (!type.IsSimpleType()) throw new TypeException($"Type {type.Name} is not a simple type!");
            Type = type;
        }
        private Type Type { get; }
        public SizeInformation GetSizeInformation()
        {
            // bool takes one byte, matching the single byte that BitConverter produces for it
            // during serialization.
            if (Type == typeof(bool)) return new SizeInformation(true, 1);
            if (Type == typeof(sbyte)) return new SizeInformation(true,1);
            if (Type == typeof(byte)) return new SizeInformation(true, 1);
            if (Type == typeof(short)) return new SizeInformation(true, 2);
            if (Type == typeof(ushort)) return new SizeInformation(true, 2);
            if (Type == typeof(int)) return new SizeInformation(true, 4);
            if (Type == typeof(uint)) return new SizeInformation(true, 4);
            if (Type == typeof(long)) return new SizeInformation(true, 8);
            if (Type == typeof(ulong)) return new SizeInformation(true, 8);
            if (Type == typeof(float)) return new SizeInformation(true, 4);
            if (Type == typeof(double)) return new SizeInformation(true, 8);
            // Reached for a type that passed IsSimpleType but has no width listed above, so a new
            // simple type needs its own line here.
            throw new TypeException($"Type {Type.Name} is not a simple type");
        }
    }
}

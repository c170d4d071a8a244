/*
 * An enum occupies exactly as many bytes as its underlying integral type, so sizing is handed to
 * SimpleTypeSizeStrategy; for example, an enum backed by ushort yields 2 bytes, flagged fixed.
 */
using System;
namespace TorvoRix.SizeDetermination.Strategies
{
    internal class EnumSizeStrategy : ISizeStrategy
    {
        public EnumSizeStrategy(Type type)
        {
            if (!type.IsEnumType()) throw new TypeException($"Type {type.Name} is not an enum!");
            Type = type;
        }
        private Type Type { get; }
        public SizeInformation GetSizeInformation()
        {
            SimpleTypeSizeStrategy simpleTypeSizeStrategy = new SimpleTypeSizeStrategy(Enum.GetUnderlyingType(Type));
            return simpleTypeSizeStrategy.GetSizeInformation();
        }
    }
}

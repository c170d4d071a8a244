/*
 * Writes an enum as its underlying integral value. The boxed enum is converted to the underlying
 * type and handed to the matching simple-type strategy; for example, an int-backed enum becomes
 * four little-endian bytes.
 */
using System;
namespace TorvoRix.Serialization.Strategies
{
    internal sealed class EnumSerializationStrategy : ISerializationStrategy
    {
        public EnumSerializationStrategy(object value)
        {
            if (!(value is Enum enumeration)) throw new TypeException($"Type {value.GetType()} is not an enum!");
            Enum = enumeration;
        }
        private Enum Enum { get; }
        byte[] ISerializationStrategy.Serialize()
        {
            Type underlyingType = System.Enum.GetUnderlyingType(Enum.GetType());
            return SerializationConstants.GetSimpleTypeStrategy(Convert.ChangeType(Enum, underlyingType)).Serialize();
        }
    }
}

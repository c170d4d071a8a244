/*
 * Entry point of serialization: it checks that the instance's runtime type is an accepted entry
 * type, then picks a simple, enum or composite strategy and returns that strategy's bytes. Strings
 * and arrays have no top-level strategy here; they are serialized only as members of a composite.
 */
using System;
using TorvoRix.Serialization.Strategies;
namespace TorvoRix.Serialization
{
    internal sealed class SerializationOperation
    {
        public SerializationOperation(object instance)
        {
            Type type = instance.GetType();
            // A null instance fails before this check, with a NullReferenceException from GetType.
            if (!type.IsEntryType()) throw new TypeException($"Type {type} is not a valid entry type.");
            Instance = instance;
        }
        private object Instance { get; }
        public byte[] Serialize()
        {
            return DetermineSerializationStrategy().Serialize();
        }
        private ISerializationStrategy DetermineSerializationStrategy()
        {
            Type type = Instance.GetType();
            // The simple-type test comes first, and a type matching none of the three categories
            // throws.
            if (type.IsSimpleType()) return SerializationConstants.GetSimpleTypeStrategy(Instance);
            if (type.IsEnumType()) return new EnumSerializationStrategy(Instance);
            if (type.IsCompositeType()) return new CompositeTypeSerializationStrategy(Instance);
            throw new TypeException($"No entry point serialization strategy found for type {type}!");
        }
    }
}

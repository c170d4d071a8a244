/*
 * Entry point of deserialization for type T. The constructor checks that T is an accepted entry
 * type and keeps the input bytes; Deserialize then builds a new T, while DeserializeInto fills an
 * instance the caller supplies. Both pick a simple, enum or composite strategy for T. Only the
 * composite strategy receives the instance, so simple and enum results come from the bytes alone.
 */
using System;
using TorvoRix.Deserialization.Strategies;
namespace TorvoRix.Deserialization
{
    internal sealed class DeserializationOperation<T> where T : new()
    {
        public DeserializationOperation(byte[] selreroBytes)
        {
            if (!typeof(T).IsEntryType()) throw new TypeException($"Type {typeof(T).Name} is not a valid entry type.");
            SelreroBytes = selreroBytes;
        }
        private byte[] SelreroBytes { get; }
        public T Deserialize()
        {
            try
            {
                // A type without a usable parameterless constructor surfaces as
                // MissingMethodException, which is translated below.
                object tempInstance = Activator.CreateInstance(typeof(T)) ?? throw new InstantiationException($"Activator failed to instantiate type {typeof(T)}!");
                T instance = tempInstance is T temporaryInstance ? temporaryInstance : throw new NotSupportedException($"Activator returned illegal type for {typeof(T)}!");
                // The instance is passed by ref, but the result is the strategy's return value
                // cast back to T.
                return (T) DetermineDeserializationStrategy(typeof(T), ref instance).Deserialize();
            }
            catch (MissingMethodException)
            {
                // The try block spans the whole deserialization, so a MissingMethodException
                // thrown while a strategy runs is reported with this same message.
                throw new InstantiationException($"Could not instantiate type {typeof(T).Name}, parameterless constructor is missing!");
            }
        }
        public void DeserializeInto(ref T instance)
        {
            // For a value type T this comparison is always false, so the check guards only
            // reference types.
            if (instance == null) throw new ArgumentNullException(nameof(instance), "Instance to deserialize into must not be null!");
            IDeserializationStrategy deserializationStrategy = DetermineDeserializationStrategy(typeof(T), ref instance);
            // The caller's variable is replaced by the returned object, which for simple and enum
            // types is a new value rather than the instance passed in.
            instance = (T)deserializationStrategy.Deserialize();
        }
        private IDeserializationStrategy DetermineDeserializationStrategy(Type type, ref T instance)
        {
            if (type.IsSimpleType()) return DeserializationConstants.GetSimpleTypeStrategy(type, SelreroBytes);
            if (type.IsEnumType()) return new EnumDeserializationStrategy(type, SelreroBytes);
            // Only composite types need an existing instance to populate.
            if (type.IsCompositeType()) return new CompositeTypeDeserializationStrategy(type, instance ?? throw new MemberNullException($"Instance for type {type.Name} was null!"), SelreroBytes);
            throw new TypeException($"No entry point deserialization strategy found for type {type.Name}!");
        }
    }
}

/*
 * Public entry points of the library. Each method checks its arguments for null, validates the
 * relevant type with TypeValidator, and only then hands off to a serialization, deserialization or
 * size operation. Validation results are cached per type, so after the first success, repeated
 * calls with the same type skip the checks. Serialization validates the object's runtime type,
 * while deserialization validates the type argument T, which must be a struct or have a public
 * parameterless constructor.
 */
using TorvoRix.Deserialization;
using TorvoRix.Serialization;
using TorvoRix.SizeDetermination;
using TorvoRix.Validation;
using System;

namespace TorvoRix
{
    /// <summary>
    /// The utility class that is the interface to serialization, deserialization and size
    /// determination operations.
    /// </summary>
    public static class SelreroSerialUtilities
    {
        /// <summary>
        /// Serializes the given object in accordance to the given Selrero-permissible serialization context.
        /// </summary>
        /// <param name="serializable">serializable object</param>
        /// <returns>serialization conforming to selrero standards</returns>
        public static byte[] Serialize(object serializable)
        {
            if (serializable == null)
                throw new ArgumentNullException(nameof(serializable), "Object must not be null!");

            // Validates GetType rather than a declared type, so an instance of a derived class is
            // checked against its own attributes.
            TypeValidator.Validate(serializable.GetType());
            var operation = new SerializationOperation(serializable);
            return operation.Serialize();
        }

        /// <summary>
        /// Deserializes the given Selrero byte array into the given type.
        /// Type must not be null and must be annotated for TorvoRix.
        /// </summary>
        /// <typeparam name="T">type of serializable object</typeparam>
        /// <param name="selreroBytes">Selrero-conform serialization as byte array</param>
        /// <returns>deserialization conforming to C# standards</returns>
        public static T Deserialize<T>(byte[] selreroBytes) where T : new()
        {
            if (selreroBytes == null)
                throw new ArgumentNullException(nameof(selreroBytes), "Deserializable bytes must not be null!");

            TypeValidator.Validate(typeof(T));

            var operation = new DeserializationOperation<T>(selreroBytes);
            return operation.Deserialize();
        }

        /// <summary>
        /// Deserializes the given Selrero byte array into the given target serializable.
        /// Type must not be null and must be annotated for TorvoRix.
        /// All public and non-public fields and properties are used for serialization.
        /// </summary>
        /// <typeparam name="T">type of serializable object</typeparam>
        /// <param name="target">target object into which to deserialize</param>
        /// <param name="selreroBytes">Selrero-conform serialization as byte array</param>
        public static void DeserializeInto<T>(ref T target, byte[] selreroBytes) where T : new()
        {
            // When T is a value type this comparison is always false, so the check only affects
            // reference types.
            if (target == null)
                throw new ArgumentNullException(nameof(target), "Target object must not be null!");
            if (selreroBytes == null)
                throw new ArgumentNullException(nameof(selreroBytes), "Deserializable Selrero bytes must not be null!");

            TypeValidator.Validate(typeof(T));

            var operation = new DeserializationOperation<T>(selreroBytes);
            operation.DeserializeInto(ref target);
        }

        /// <summary>
        /// Determines the fixed or estimated size of the given selrero-annotated type.
        /// </summary>
        /// <param name="type">type to determine the size of</param>
        /// <returns>fixed or estimated size of the given type</returns>
        public static int DetermineSize(Type type)
        {
            // Validation runs before size determination, so a type that breaks any constraint
            // throws ConstraintException rather than reaching the size strategies.
            if (type == null)
                throw new ArgumentNullException(nameof(type), "Type must not be null!");

            TypeValidator.Validate(type);
            var sizeInformation = SizeDeterminator.DetermineSize(type);
            // Encodes fixedness in the sign: a fixed size of 12 returns 12, and an estimated size
            // of 40 returns -40.
            return sizeInformation.IsFixedSize
                ? sizeInformation.Size
                : -sizeInformation.Size;
        }
    }
}

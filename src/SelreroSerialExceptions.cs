/*
 * Defines the exceptions thrown by the serializer: one base type and five specific types, covering
 * type problems, null members, lengths over their limit, failed instantiation and constraint
 * violations. Each type offers the three usual constructors (empty, message, and message plus
 * inner exception) and passes them straight to its base. Because all five derive from
 * SelreroSerialException, a caller can catch that one type to handle any of them.
 */
using System;

namespace TorvoRix
{
    /// <summary>
    /// Base exception class for all exceptions created in project Selrero-Serializable.
    /// </summary>
    public class SelreroSerialException : Exception
    {
        public SelreroSerialException()
        {
        }

        public SelreroSerialException(string message)
            : base(message)
        {
        }

        public SelreroSerialException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Thrown when a reflection-based operation on a type fails.
    /// </summary>
    public class TypeException : SelreroSerialException
    {
        /// <summary>
        /// Raised by the member and element classifiers and by size determination when a type or
        /// member fits no supported kind.
        /// </summary>
        public TypeException()
        {
        }

        public TypeException(string message)
            : base(message)
        {
        }

        public TypeException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Thrown when a member of a serializable class is null though it is expected to not be so.
    /// </summary>
    public class MemberNullException : SelreroSerialException
    {
        public MemberNullException()
        {
        }

        public MemberNullException(string message)
            : base(message)
        {
        }

        public MemberNullException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Thrown when the actual length of an array or string exceeds the specified threshold.
    /// </summary>
    public class FieldLengthException : SelreroSerialException
    {
        public FieldLengthException()
        {
        }

        public FieldLengthException(string message)
            : base(message)
        {
        }

        public FieldLengthException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Thrown when an instantiation is required but fails.
    /// </summary>
    public class InstantiationException : SelreroSerialException
    {
        public InstantiationException()
        {
        }

        public InstantiationException(string message)
            : base(message)
        {
        }

        public InstantiationException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Thrown when a constraint imposed by serialization or deserialization is violated.
    /// </summary>
    public class ConstraintException : SelreroSerialException
    {
        /// <summary>
        /// TypeValidator throws this for every rule it checks, such as positions, length attributes
        /// and default constructors.
        /// </summary>
        public ConstraintException()
        {
        }

        public ConstraintException(string message)
            : base(message)
        {
        }

        public ConstraintException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

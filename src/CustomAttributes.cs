/*
 * Declares the attributes that opt a class or struct into serialization, give each serialized
 * field or property its position, and attach a fixed, variable or reference length to string and
 * array members. The attributes only carry values. TypeValidator reads them to reject bad
 * combinations, and MemberKindExtensions reads them to decide how a member is handled. A string or
 * array member needs exactly one length attribute, and the variable kind is accepted only on
 * strings.
 */
using System;

namespace TorvoRix
{
    /// <summary>
    /// Marks the class for TorvoRix.
    /// All (public or non-public) getters and setters for marked fields or properties
    /// are used for serialization/deserialization.
    /// All serializable classes need to have an accessible default constructor.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class SelreroSerializableAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks the property or field for TorvoRix.
    /// The specified position is the order that the fields are expected to be serialized/deserialized in.
    /// Positions must start at 0, 1, 2, and so on without exceeding or skipping unused positions.
    /// Duplicate positions are forbidden.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SelreroFieldAttribute : Attribute
    {
        public SelreroFieldAttribute(int position)
        {
            Position = position;
        }

        /// <summary>
        /// Checked by TypeValidator: once members are sorted by this value, the member at index i
        /// must carry position i. So 0, 1, 2 passes, while 0, 2 or 0, 0 fails.
        /// </summary>
        public int Position { get; }
    }

    /// <summary>
    /// Marks the field as a fixed-length array or a fixed-length string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class FixedLengthAttribute : Attribute
    {
        public FixedLengthAttribute(int fixedLength)
        {
            FixedLength = fixedLength;
        }

        /// <summary>
        /// Must be greater than zero; TypeValidator rejects 0 and negative values.
        /// </summary>
        public int FixedLength { get; }
    }

    /// <summary>
    /// Marks the field as a variable-length string.
    /// Note that the maximum length defined does not include the null terminator column.
    /// The actual disk length of a variable-length string is <code>MaximumLength + 1</code>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class VariableLengthAttribute : Attribute
    {
        public VariableLengthAttribute(int maximumLength)
        {
            MaximumLength = maximumLength;
        }

        public int MaximumLength { get; }
        /// <summary>
        /// Adds one for the terminator, so a maximum of 10 gives 11.
        /// </summary>
        public int TerminatedMaximumLength => MaximumLength + 1;
    }

    /// <summary>
    /// Marks the field as a reference-length array or string.
    /// Field length of the array or the string equals the value of the
    /// associated value with the reference length name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ReferenceLengthAttribute : Attribute
    {
        public ReferenceLengthAttribute(string sourceName, int maximumLength)
        {
            SourceName = sourceName;
            MaximumLength = maximumLength;
        }

        /// <summary>
        /// Looked up by name on the declaring type. It must name an integer-typed member, and if
        /// that member is serialized, its position must not come after this member's.
        /// </summary>
        public string SourceName { get; }
        public int MaximumLength { get; }
    }
}

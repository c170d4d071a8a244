/*
 * Sizes a string member from its length attribute. A fixed-length string is reported as fixed at
 * exactly that many bytes. A null-terminated variable string reports its terminated maximum, and a
 * reference-length string reports its declared maximum; both are flagged not fixed, so those
 * figures are upper bounds rather than exact sizes.
 */
using System;
namespace TorvoRix.SizeDetermination.Strategies
{
    internal class StringSizeStrategy : ISizeStrategy
    {
        public StringSizeStrategy(SelreroMemberInfo selreroMemberInfo)
        {
            if (!selreroMemberInfo.Type.IsStringType()) throw new TypeException($"Type {selreroMemberInfo.Type.Name} is not a string!");
            SelreroMemberInfo = selreroMemberInfo;
        }
        private SelreroMemberInfo SelreroMemberInfo { get; }
        public SizeInformation GetSizeInformation()
        {
            // Attributes are checked in this order, so a member carrying several is sized by the
            // first one matched; a member carrying none throws.
            if (IsFixedLengthString()) return GetFixedLengthInformation();
            if (IsVariableLengthString()) return GetVariableLengthInformation();
            if (IsReferenceLengthString()) return GetReferenceLengthInformation();
            throw new NotSupportedException($"Could not find size for string {SelreroMemberInfo.Name}!");
        }
        private bool IsFixedLengthString()
        {
            return SelreroMemberInfo.IsDefined<FixedLengthAttribute>();
        }
        private SizeInformation GetFixedLengthInformation()
        {
            int fixedLength = SelreroMemberInfo.GetCustomAttribute<FixedLengthAttribute>().FixedLength;
            // This figure already includes the terminator, because serialization pads the
            // terminated string to exactly this many characters.
            return new SizeInformation(true, fixedLength);
        }
        private bool IsVariableLengthString()
        {
            return SelreroMemberInfo.IsDefined<VariableLengthAttribute>();
        }
        private SizeInformation GetVariableLengthInformation()
        {
            int terminatedMaximumLength = SelreroMemberInfo.GetCustomAttribute<VariableLengthAttribute>().TerminatedMaximumLength;
            // Reads TerminatedMaximumLength, which is a different property from the MaximumLength
            // that the serializer checks the text against.
            return new SizeInformation(false, terminatedMaximumLength);
        }
        private bool IsReferenceLengthString()
        {
            return SelreroMemberInfo.IsDefined<ReferenceLengthAttribute>();
        }
        private SizeInformation GetReferenceLengthInformation()
        {
            int maximumLength = SelreroMemberInfo.GetCustomAttribute<ReferenceLengthAttribute>().MaximumLength;
            // Character counts are treated as byte counts here.
            return new SizeInformation(false, maximumLength);
        }
    }
}

/*
 * Names the kinds a serialized member can be of. MemberKindExtensions picks one for a member from
 * its type and length attribute, and the composite strategies choose the member writer or reader
 * by it.
 */
namespace TorvoRix
{
    internal enum MemberKind
    {
        SimpleType,
        FixedLengthString,
        VariableLengthString,
        ReferenceLengthString,
        FixedLengthArray,
        ReferenceLengthArray,
        Enum,
        CompositeType
    }
}

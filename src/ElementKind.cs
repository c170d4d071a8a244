/*
 * Names the three categories an array element can belong to. ElementKindExtensions picks one for
 * an array member, and the array strategies choose the element writer or reader by it.
 */
namespace TorvoRix
{
    internal enum ElementKind
    {
        SimpleType,
        Enum,
        CompositeType
    }
}

/*
 * Shared base for array member serializers. It reads the member's current value from the owning
 * instance, requires that value to be an Array, and picks a per-element strategy from the member's
 * element kind. Subclasses do their own length checks and call
 * DetermineElementSerializationStrategy for each element.
 */
using System;
namespace TorvoRix.Serialization.Strategies
{
    internal abstract class ArraySerializationStrategy
    {
        protected ArraySerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance)
        {
            // A null member value also fails this pattern and is reported as not an array.
            if (!(selreroMemberInfo.GetValue(instance) is Array array)) throw new TypeException($"Member {selreroMemberInfo} is not an array!");
            SelreroMemberInfo = selreroMemberInfo;
            Array = array;
        }
        protected SelreroMemberInfo SelreroMemberInfo { get; }
        protected Array Array { get; }
        protected ISerializationStrategy DetermineElementSerializationStrategy(object element)
        {
            ElementKind elementKind = SelreroMemberInfo.GetElementKind();
            // The element kind is looked up from the member, so every element in one array goes
            // through the same category of strategy.
            return elementKind switch
            {
                ElementKind.SimpleType => SerializationConstants.GetSimpleTypeStrategy(element),
                ElementKind.Enum => new EnumSerializationStrategy(element),
                ElementKind.CompositeType => new CompositeTypeSerializationStrategy(element),
                _ => throw new NotSupportedException($"No serialization strategy was found for element type {element.GetType().Name}!")
            };
        }
    }
}

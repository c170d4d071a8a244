/*
 * Shared base for array member readers. It holds the member description and the input bytes, and
 * reads the number of elements the subclass asks for, building one element reader at a time from
 * the bytes that remain after the elements before it.
 * Composite elements each get a newly created instance of the element type to fill, so that type
 * needs a parameterless constructor that Activator can call.
 */
using System;
namespace TorvoRix.Deserialization.Strategies
{
    internal abstract class ArrayDeserializationStrategy
    {
        protected ArrayDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, byte[] selreroBytes)
        {
            SelreroMemberInfo = selreroMemberInfo;
            SelreroBytes = selreroBytes;
        }
        protected SelreroMemberInfo SelreroMemberInfo { get; }
        protected byte[] SelreroBytes { get; }
        public int ReadByteCount { get; private set; }
        protected Array DeserializeElements(int length)
        {
            Array array = Array.CreateInstance(SelreroMemberInfo.GetElementType(), length);
            int offset = 0;
            for (int index = 0; index < length; index++)
            {
                IDeserializationStrategy elementDeserializationStrategy = DetermineElementDeserializationStrategy(SelreroBytes[offset..]);
                array.SetValue(elementDeserializationStrategy.Deserialize(), index);
                offset += elementDeserializationStrategy.ReadByteCount;
            }
            ReadByteCount = offset;
            return array;
        }
        protected IDeserializationStrategy DetermineElementDeserializationStrategy(byte[] remainingBytes)
        {
            // The element kind and element type come from the member, so all elements of one array
            // use the same category of reader.
            ElementKind elementKind = SelreroMemberInfo.GetElementKind();
            Type elementType = SelreroMemberInfo.GetElementType();
            return elementKind switch
            {
                ElementKind.SimpleType => DeserializationConstants.GetSimpleTypeStrategy(elementType, remainingBytes),
                ElementKind.Enum => new EnumDeserializationStrategy(elementType, remainingBytes),
                ElementKind.CompositeType => new CompositeTypeDeserializationStrategy(
                    elementType, 
                    Activator.CreateInstance(elementType) ?? throw new InstantiationException($"Activator failed to instantiate element type {elementType.Name} for member {SelreroMemberInfo.Name}!"), 
                    remainingBytes),
                _ => throw new NotSupportedException($"No deserialization strategy was found for element type {elementType}!")
            };
        }
    }
}

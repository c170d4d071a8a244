/*
 * Shared base for string member writers: it reads the member's value from the owning instance and
 * requires it to be a string, which also rejects null.
 */
namespace TorvoRix.Serialization.Strategies
{
    internal abstract class StringSerializationStrategy
    {
        protected StringSerializationStrategy(SelreroMemberInfo selreroMemberInfo, object instance)
        {
            if (!(selreroMemberInfo.GetValue(instance) is string @string)) throw new TypeException($"Member {selreroMemberInfo} is not a string!");
            SelreroMemberInfo = selreroMemberInfo;
            Value = @string;
        }
        protected SelreroMemberInfo SelreroMemberInfo { get; }
        protected string Value { get; }
    }
}

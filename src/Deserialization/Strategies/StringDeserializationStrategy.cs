/*
 * Shared base for string member readers: it holds the member description and the input bytes, and
 * decodes a run of them with the default encoding, recording that run as the bytes read.
 */
namespace TorvoRix.Deserialization.Strategies
{
    internal abstract class StringDeserializationStrategy
    {
        protected StringDeserializationStrategy(SelreroMemberInfo selreroMemberInfo, byte[] selreroBytes)
        {
            SelreroMemberInfo = selreroMemberInfo;
            SelreroBytes = selreroBytes;
        }
        protected SelreroMemberInfo SelreroMemberInfo { get; }
        protected byte[] SelreroBytes { get; }
        public int ReadByteCount { get; private set; }
        protected string ReadString(int byteCount)
        {
            // Input shorter than the run throws here.
            string text = StringConstants.DefaultEncoding.GetString(SelreroBytes, 0, byteCount);
            ReadByteCount = byteCount;
            return text;
        }
    }
}

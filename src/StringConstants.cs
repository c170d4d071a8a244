/*
 * Holds the terminator character and the single-byte code page 1252 encoding used for string
 * handling.
 */
using System;
using System.Text;

namespace TorvoRix
{
    /// <summary>
    /// Constants used in the context of string and array handling.
    /// </summary>
    internal static class StringConstants
    {
        public const char NullTerminator = '\0';
        public static readonly Encoding DefaultEncoding = CodePagesEncodingProvider.Instance.GetEncoding(1252) ?? throw new NotSupportedException("Code page 1252 could not be loaded!");
    }
}

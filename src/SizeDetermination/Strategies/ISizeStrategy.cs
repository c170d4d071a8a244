/*
 * Common surface of every size strategy: a strategy is built around one type or member and returns
 * its size together with whether that size is fixed.
 */
namespace TorvoRix.SizeDetermination.Strategies
{
    internal interface ISizeStrategy
    {
        SizeInformation GetSizeInformation();
    }
}

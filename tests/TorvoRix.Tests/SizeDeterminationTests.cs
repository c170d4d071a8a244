/*
 * DetermineSize through SelreroSerialUtilities: a positive size for fixed types, and a negative
 * estimate as soon as a variable or reference-length string or a reference-length array is held,
 * also inside the elements of a fixed-length array.
 */
using System;
using Xunit;

namespace TorvoRix.Tests
{
    public class SizeDeterminationTests
    {
        [Theory]
        [InlineData(typeof(int), 4)]
        [InlineData(typeof(Mode), 2)]
        [InlineData(typeof(FixedOnly), 8 + 3 + 2 * 2)]
        [InlineData(typeof(VariableString), -(4 + 1))]
        [InlineData(typeof(ReferenceString), -(4 + 6))]
        [InlineData(typeof(ReferenceArray), -(4 + 3 * 4))]
        [InlineData(typeof(VariableElements), -(2 * (4 + 1)))]
        [InlineData(typeof(AllKinds), -(4 + 2 + 2 + 4 + 6 + 8 + 4 + 4 + 8 * 2 + 8))]
        public void DetermineSize_SignTellsFixedFromEstimated(Type type, int size)
        {
            Assert.Equal(size, SelreroSerialUtilities.DetermineSize(type));
        }
    }
}

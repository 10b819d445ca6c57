using System.Collections.Generic;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// Tests of <see cref="ArrayExtensions"/>.
    /// </summary>
    public class ArrayExtensionsTests
    {
        /// <summary>
        /// Slice takes the items from the start index up to, not including, the end index.
        /// </summary>
        [Fact]
        public void SliceTakesAPortion()
        {
            Assert.Equal(new[] { 2, 3 }, new[] { 1, 2, 3, 4, 5 }.Slice(1, 3));
        }

        /// <summary>
        /// A negative end counts from the array's end; an end past its length leaves the rest default.
        /// </summary>
        [Fact]
        public void SliceEndOutsideTheArray()
        {
            // A negative end counts from the length: 5 - 1 = 4.
            Assert.Equal(new[] { 2, 3, 4 }, new[] { 1, 2, 3, 4, 5 }.Slice(1, -1));
            // End 5 on a 3-item array gives 5 - 1 = 4 items, and only two exist, so the last two
            // stay 0.
            Assert.Equal(new[] { 2, 3, 0, 0 }, new[] { 1, 2, 3 }.Slice(1, 5));
        }

        /// <summary>
        /// Trim cuts at the first matching item, or keeps the whole array when none matches.
        /// </summary>
        [Fact]
        public void TrimCutsAtTheFirstMatch()
        {
            Assert.Equal(new[] { "a" }, new[] { "a", "b", "c", "b" }.Trim("b"));
            Assert.Equal(new[] { "a", "b" }, new[] { "a", "b" }.Trim("z"));
        }
    }
}

/*
 * Checks that AddVector changes and returns the same vector, that a clone keeps the old values,
 * and that DistanceTo measures straight-line length.
 */
using Xunit;

namespace LanlaZa.AionGame.Tests
{
    public class Vector2DTests
    {
        [Fact]
        public void AddsInPlaceClonesAndMeasures()
        {
            var start = new Vector2D(1, 2);
            var copy = (Vector2D)start.Clone();

            Assert.Same(start, start.AddVector(new Vector2D(3, 4)));
            Assert.Equal(4, start.Width);
            Assert.Equal(6, start.Height);
            Assert.Equal(1, copy.X);
            Assert.Equal(5f, new Vector2D(0, 0).DistanceTo(new Vector2D(3, 4)));
        }
    }
}

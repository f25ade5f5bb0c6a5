/*
 * Unit tests for the helper library: clamping of ints and chars, random picks from plain and
 * weighted collections, index filtering, enum value listing, and anchoring of Altseed 2D objects.
 * Only the last test needs the engine started, because it loads a texture and a font.
 */
using asd;
using Pelvevo;
using Pelvevo.Altseed;
using System;
using System.Linq;
using Xunit;

namespace DreamTown.Tests
{
    public class PelvevoTests
    {
        [Fact]
        public void ClampKeepsValuesInTheRangeAndRefusesAReversedOne()
        {
            Assert.Equal(5, Helper.Clamp(1, 5, 9));
            Assert.Equal(7, Helper.Clamp(7, 5, 9));
            Assert.Equal(9, Helper.Clamp(12, 5, 9));
            // A reversed range (min 9 above max 5) is expected to throw rather than clamp.
            Assert.Throws<ArgumentException>(() => Helper.Clamp(7, 9, 5));
            // char の CompareTo は符号だけでなく差を返す
            Assert.Equal('c', Helper.Clamp('a', 'c', 'z'));
            Assert.Equal('m', Helper.Clamp('m', 'c', 'z'));
            // '~' sorts above 'z', so it clamps down to the upper bound.
            Assert.Equal('z', Helper.Clamp('~', 'c', 'z'));
            Assert.Throws<ArgumentException>(() => Helper.Clamp('m', 'z', 'c'));
        }

        [Fact]
        public void GetRandomRefusesAnEmptyCollection()
        {
            // An empty array has nothing to pick, so the call is expected to throw.
            Assert.Throws<InvalidOperationException>(() => new int[0].GetRandom());
        }

        [Fact]
        public void WeightedPickLandsInTheIntervalOfItsWeight()
        {
            // The weights 1 and 3 sum to 4, so the second interval starts at 1/4 = 0.25 and spans
            // 3/4 = 0.75.
            var densities = new[] { 1.0, 3.0 }.CreateDensities(frequency => frequency);
            Assert.Equal(0.25, densities[1].Min);
            Assert.Equal(0.75, densities[1].Range);
            for (var seed = 0; seed < 20; seed++)
            {
                var value = new Random(seed).NextDouble();
                // Two Random instances with the same seed give the same first double, so value is
                // the draw the pick is expected to use. The chosen interval must contain it, with
                // the upper end excluded.
                var picked = densities[Helper.GetRandom(densities, new Random(seed))];
                Assert.True(picked.Min <= value && value < picked.Min + picked.Range);
            }
        }

        [Fact]
        public void IndexesOfCountsEveryElement()
        {
            // 8, 5 and 10 at indexes 1, 2 and 3 exceed 4; 3 at index 0 does not.
            Assert.Equal(new[] { 1, 2, 3 }, new[] { 3, 8, 5, 10 }.IndexesOf(x => x > 4));
        }

        [Fact]
        public void GetEnumValuesRefusesAStructThatIsNotAnEnum()
        {
            Assert.Equal(9, TypeHelper.GetEnumValues<CenterPosition>().Count());
            Assert.Throws<ArgumentException>(() => TypeHelper.GetEnumValues<int>());
        }

        [Fact]
        public void SetCenterPositionAnchorsATextureOfOddSizeAndAText()
        {
            Engine.Initialize("test", 1280, 720);
            // 21×21
            var texture = new TextureObject2D() { Texture = Engine.Graphics.CreateTexture2D("Textures/Objects/Collision.png") };
            texture.SetCenterPosition(CenterPosition.CenterCenter);
            // For the 21-pixel texture, the center is 21 / 2 rounded down to 10.
            Assert.Equal(new Vector2DF(10, 10), texture.CenterPosition);
            texture.SetCenterPosition(CenterPosition.BottomRight);
            Assert.Equal(new Vector2DF(21, 21), texture.CenterPosition);
            // Assert.Throws matches the exact type, so a plain Exception is expected here, not a
            // subclass.
            Assert.Throws<Exception>(() => texture.SetCenterPosition((CenterPosition)9));

            var text = new TextObject2D() { Text = "123", Font = Engine.Graphics.CreateFont("Fonts/Number.aff") };
            text.SetCenterPosition(CenterPosition.CenterRight);
            var size = text.Font.CalcTextureSize("123", WritingDirection.Horizontal);
            // CenterRight anchors at the full measured width and half the height.
            Assert.Equal(new Vector2DF(size.X, size.Y / 2), text.CenterPosition);
        }
    }
}

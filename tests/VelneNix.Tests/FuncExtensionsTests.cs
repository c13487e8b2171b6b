/*
 * Tests of the extension methods that either move the input point before a field reads it, or
 * remap the value a field returns. A field that reads the X coordinate, sampled at (1, 2), shows
 * each transform's effect in one number.
 */
using System;
using VelneNix.Maths;

namespace VelneNix.Tests
{
    public class FuncExtensionsTests
    {
        private static readonly Func<Vector, float> x = v => v.X;
        private static readonly Vector p = new Vector(1, 2);

        [Fact]
        public void FloatFieldsComposeOnTheInputPoint()
        {
            // The point is scaled before x reads it, so X = 1 becomes 2.
            Assert.Equal(2f, x.Scale(2f)(p));
            Assert.Equal(3f, x.Scale(3f, 1f)(p));
            // Both rotations turn (1, 2) a quarter turn to (-2, 1).
            Assert.Equal(-2f, x.Rotate(90f)(p), 5);
            Assert.Equal(-2f, x.Rotate(Vector.Forward)(p));
            // The translation adds 3 to X. The matrix form on the next line must give the same 4.
            Assert.Equal(4f, x.Translate(3, 0)(p));
            Assert.Equal(4f, x.Transform(Matrix.Translation(3, 0))(p));
            // The expected 0.75 fits the mapping (0.5 + 1) / 2 from the range -1 to 1 onto 0 to 1.
            Assert.Equal(0.75f, Func2.Constant(0.5f).To01()(p));
            Assert.Equal(3f, Func2.Constant(0.25f).Lerp(2, 6)(p));
            // (4 - 2) / (6 - 2) = 0.5.
            Assert.Equal(0.5f, Func2.Constant(4f).InverseLerp(2, 6)(p));
            Assert.Equal(1f, x.Threshold(1f)(p));
            // X = 1 lies halfway between 0.5 and 1.5.
            Assert.Equal(0.5f, x.Threshold(0.5f, 1.5f)(p));
            Assert.Equal(0.5f, x.Clamp(0, 0.5f)(p));
        }

        [Fact]
        public void VectorAndColourFieldsCompose()
        {
            Assert.Equal(new Vector(2, 4), Func2.Position.SelectAll(c => c * 2)(p));
            Assert.Equal(new Vector(2, 5), Func2.Position.Add(1, 3)(p));
            // Luminance 0.75 fills R, G and B with alpha 1. Adding 0.5 to red gives 1.25, which
            // the clamp cuts to 1.
            Func<Vector, Rgba> colour = Func2.Constant(0.75f).ToLuminanceRgba().Add(Func2.Constant(new Rgba(0.5f, 0, 0, 0))).Clamp01();
            Assert.Equal(new Rgba(1, 0.75f, 0.75f, 1), colour(p));
        }
    }
}

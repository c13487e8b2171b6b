/*
 * Tests of the Vector, Rgba and Matrix value types: arithmetic, rotation, interpolation, ordering,
 * text formatting, colour unpacking, matrix products and how NaN compares under the two kinds of
 * equality.
 */
using System.Collections;
using System.Collections.Generic;
using VelneNix.Maths;

namespace VelneNix.Tests
{
    public class ValueTypeTests
    {
        [Fact]
        public void VectorArithmeticRotationAndFormatting()
        {
            var a = new Vector(3, 4);
            var b = new Vector(1, 2);
            Assert.Equal(new Vector(4, 6), a + b);
            Assert.Equal(new Vector(2, 2), a - b);
            Assert.Equal(new Vector(6, 8), a * 2);
            // 3 * 1 + 4 * 2 = 11.
            Assert.Equal(11f, Vector.Dot(a, b));
            // The cross term is 3 * 2 - 4 * 1 = 2.
            Assert.Equal(2f, Vector.Perp(a, b));
            Assert.Equal(5f, a.Magnitude);
            var turn = Vector.FromDegrees(30);
            // Rotating by an angle and then inverse-rotating by the same angle must return a.
            Near.Equal(a, Vector.InverseRotate(Vector.Rotate(a, turn), turn));
            Assert.Equal(new Vector(2, 3), Vector.Lerp(b, a, 0.5f));
            // b is not of unit length, yet the direction turns by exactly maxRadians (30 degrees).
            Assert.Equal(30f, Vector.SlerpClamped(new Vector(2, 0), new Vector(0, 2), Scalar.Pi / 6).Degrees, 3);
            // The unit dot of (1, 4) with itself rounds just above 1; the result keeps a's direction.
            Near.Equal(new Vector(1, 4) * Scalar.Sqrt(17), Vector.SlerpClamped(new Vector(1, 4), new Vector(1, 4), 0.5f));
            Assert.Equal(90f, Vector.FromDegrees(90).Degrees, 4);
            // Order compares X first: 1 < 2 decides it, even though Y 9 is larger than 0.
            Assert.True(new Vector(1, 9).CompareTo(new Vector(2, 0)) < 0);
            Assert.Equal("X 1.000000 Y -2.500000", new Vector(1, -2.5f).ToString());
        }

        [Fact]
        public void RgbaUnpacksMixesClampsOrdersAndFormats()
        {
            // The low byte 0x80 is alpha 128 / 255.
            Near.Equal(new Rgba(1, 0, 0, 128 / 255f), Rgba.FromUInt32(0xFF000080), 6);
            Assert.Equal(new Rgba(0.5f, 0.5f, 0.5f, 1), Rgba.Lerp(Rgba.Black, Rgba.White, 0.5f));
            Assert.Equal(new Rgba(1, 0, 0.5f, 1), new Rgba(2, -1, 0.5f, 1).Clamped);
            // Order compares R first, so 0 < 0.5 decides it before the other channels.
            Assert.True(new Rgba(0, 1, 1, 1).CompareTo(new Rgba(0.5f, 0, 0, 0)) < 0);
            Assert.Equal("R 1.000000 G 0.500000 B 0.000000 A 1.000000", new Rgba(1, 0.5f, 0, 1).ToString());
        }

        [Fact]
        public void MatrixProductMapsPointsAndDirections()
        {
            // Rotation first, then translation: (1, 0) turns to (0, 1) and moves by (2, 3).
            Matrix m = Matrix.Translation(2, 3) * Matrix.Rotation(90);
            Near.Equal(new Vector(2, 4), m.MultiplyPoint(1, 0));
            Near.Equal(new Vector(0, 1), m.MultiplyDirection(new Vector(1, 0)));
            Matrix t = Matrix.Translation(2, 3).Transposed;
            // Transposing moves the translation from the third column into the third row.
            Assert.Equal(new[] { 0f, 0f, 2f, 3f }, new[] { t.M13, t.M23, t.M31, t.M32 });
            // With the offset moved out of the third column, the point is expected to come back
            // unmoved.
            Assert.Equal(new Vector(1, 1), t.MultiplyPoint(1, 1));
        }

        [Fact]
        public void NaNEqualsItselfOnlyUnderTheTypedEquals()
        {
            var v = new Vector(float.NaN, 1);
            var c = new Rgba(1, float.NaN, 0, 1);
            IEqualityComparer comparer = EqualityComparer<object>.Default;
            // The typed Equals must report a value holding NaN as equal to itself.
            Assert.True(v.Equals(v));
            Assert.True(c.Equals(c));
            // Structural equality with the default comparer must report the same values as
            // unequal.
            Assert.False(((IStructuralEquatable)v).Equals(v, comparer));
            Assert.False(((IStructuralEquatable)c).Equals(c, comparer));
        }
    }
}

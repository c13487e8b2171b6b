/*
 * Tests of the two-dimensional fields in Func2 and their combinators: point fields, simplex and
 * repeating noise, gradient noise, fractal sums, domain warping and cellular noise. Noise tests
 * sample a fixed off-lattice grid and check bounds, spread and repeatability. Fractal and cellular
 * tests use Distance or a zero vector field as the basis, so each octave or feature point has a
 * known value that can be traced by hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelneNix.Maths;

namespace VelneNix.Tests
{
    public class FieldTests
    {
        /// <summary>
        /// Fields that read one coordinate of the point; each test builds its combinations from
        /// these.
        /// </summary>
        private static readonly Func<Vector, float> x = v => v.X;
        private static readonly Func<Vector, float> y = v => v.Y;
        /// <summary>
        /// Used as a cellular basis that adds nothing, so each feature point stays where the cell
        /// search puts it.
        /// </summary>
        private static readonly Func<Vector, Vector> zero = Func2.Constant(Vector.Zero);

        /// <summary>
        /// A 21 x 21 grid from (-3.3, -4.1) with uneven steps, so no point sits on the noise lattice.
        /// </summary>
        private static IEnumerable<Vector> Grid()
        {
            for (int i = 0; i <= 20; i++)
            {
                for (int j = 0; j <= 20; j++)
                {
                    // x runs from -3.3 to 4.1 (-3.3 + 20 * 0.37) and y from -4.1 to 6.5 (-4.1 + 20
                    // * 0.53).
                    yield return new Vector(-3.3f + i * 0.37f, -4.1f + j * 0.53f);
                }
            }
        }

        [Fact]
        public void BasicFieldsComputeFromThePoint()
        {
            var p = new Vector(3, 4);
            Assert.Equal(7f, Func2.Constant(7f)(p));
            // (3, 4) gives the 3-4-5 triangle.
            Assert.Equal(5f, Func2.Distance(p));
            Assert.Equal(25f, Func2.DistanceSquared(p));
            // Order 1 sums the absolute components: 3 + 4 = 7.
            Assert.Equal(7f, Func2.MinkowskyDistance(1)(p), 4);
            Assert.Equal(p, Func2.Position(p));
            Assert.Equal(new Vector(4, 3), Func2.Vector(y, x)(p));
            Assert.Equal(7f, Func2.Add(x, y)(p));
            Assert.Equal(12f, Func2.Multiply(x, y)(p));
            Assert.Equal(3f, Func2.Min(x, y)(p));
            Assert.Equal(4f, Func2.Max(x, y)(p));
            // The value 9 is clamped into the range from x = 3 to y = 4, giving 4.
            Assert.Equal(4f, Func2.Clamp(Func2.Constant(9f), x, y)(p));
            Assert.Equal(-1f, Func2.Combine(x, y, (a, b) => a - b)(p));
            // Angle -90 degrees wraps to 3/4 of a turn; the nearest winding, radius 1.75, is 0.25 away.
            Assert.Equal(0.125f, Func2.Spiral(1)(new Vector(0, -2)), 5);
        }

        [Fact]
        public void SimplexNoiseIsBoundedVariedAndRepeatable()
        {
            float[] values = Grid().Select(p => Func2.Noise(p)).ToArray();
            Assert.All(values, v => Assert.InRange(v, -1f, 1f));
            // A spread above 1 shows the noise is not flat over the grid.
            Assert.True(values.Max() - values.Min() > 1f);
            // A second pass over the same grid must give exactly the same values.
            Assert.Equal(values, Grid().Select(p => Func2.Noise(p)));
        }

        public static IEnumerable<object[]> RepeatingNoises()
        {
            // The same periodic noise is built two ways: with a scale factor, and with a transform
            // that also shifts the point.
            yield return new object[] { Func2.RepeatingNoise(3f) };
            yield return new object[] { Func2.RepeatingNoise(v => v * 3f + new Vector(1, 2)) };
        }

        [Theory]
        [MemberData(nameof(RepeatingNoises))]
        public void RepeatingNoiseTilesWithPeriodTwo(Func<Vector, float> noise)
        {
            float[] values = Grid().Select(p => noise(p)).ToArray();
            // The spread check keeps a constant field from passing the tiling test below.
            Assert.True(values.Max() - values.Min() > 0.5f);
            foreach (Vector p in Grid())
            {
                // Shifting by 2 along either axis must repeat the value to three decimal places.
                Assert.Equal(noise(p), noise(p + new Vector(2, 0)), 3);
                Assert.Equal(noise(p), noise(p + new Vector(0, 2)), 3);
            }
        }

        [Fact]
        public void GradientNoiseHasNoiseAsXAndTilesWhenRepeating()
        {
            Vector[] gradients = Grid().Select(p => Func2.GradientNoise(p)).ToArray();
            // The X component must equal the plain noise at the same point exactly.
            Assert.Equal(Grid().Select(p => Func2.Noise(p)), gradients.Select(g => g.X));
            Assert.All(gradients, g => Assert.InRange(g.Y, -1f, 1f));
            // At least one point must have components that differ by more than 0.1, so Y is not a
            // copy of X.
            Assert.Contains(gradients, g => Math.Abs(g.X - g.Y) > 0.1f);
            var repeating = Func2.RepeatingGradientNoise(3f);
            foreach (Vector p in Grid())
            {
                Near.Equal(repeating(p), repeating(p + new Vector(2, 0)), 3);
                Near.Equal(repeating(p), repeating(p + new Vector(0, 2)), 3);
            }
            // The repeating form must also keep its two components apart while it tiles.
            Assert.Contains(Grid(), p => Math.Abs(repeating(p).X - repeating(p).Y) > 0.1f);
        }

        [Fact]
        public void FractalsFollowTheirRulesOverTwoOctaves()
        {
            // Two octaves give the weights [1, 0.5, 0]. Distance samples 0.5 at p and 1 at 2p.
            Func<Vector, float> basis = Func2.Distance;
            var p = new Vector(0.3f, 0.4f);
            // The first octave contributes 1 * 0.5 and the second 0.5 * 1, so the sum is 1.
            Assert.Equal(0.5f + 0.5f * 1f, basis.Fbm(2, 2, 1)(p), 4);
            // For the position field the second octave reads 2p at weight 0.5, so the sum is p + p
            // = 2p.
            Near.Equal(p + p * 2 * 0.5f, Func2.Position.Fbm2(2, 2, 1)(p));
            // With offset 1.5: signals 2 and 2.5.
            Assert.Equal(2f * (2.5f * 0.5f), basis.Multifractal(2, 2, 1, 1.5f)(p), 4);
            // The second octave is scaled by the running value 2, giving 2 + 2 * 2.5 * 0.5 = 4.5.
            Assert.Equal(2f + 2f * 2.5f * 0.5f, basis.HeteroTerrain(2, 2, 1, 1.5f)(p), 4);
            // The weight 2 is capped at 1 before the second octave.
            Assert.Equal(2f + 1f * 2.5f * 0.5f, basis.HybridMultifractal(2, 2, 1, 1.5f)(p), 4);
            // Ridges (1.5 - 0.5)^2 = 1 and (1.5 - 1)^2 = 0.25; the second is weighted by 1 * gain 0.5.
            Assert.Equal(1f + 0.25f * 0.5f * 0.5f, basis.RidgedMultifractal(2, 2, 1, 1.5f, 0.5f)(p), 4);
        }

        [Theory]
        [InlineData(3f, 1.75f)]
        [InlineData(3.2f, 1.875f + 0.0625f * 0.2f)]
        [InlineData(-1.5f, 0f)]
        public void OctaveCountSetsTheWeights(float octaves, float expected)
        {
            // With a constant basis of 1 the result is the sum of the octave weights: three
            // octaves give 1 + 0.5 + 0.25 = 1.75. A count of -1.5 is accepted and gives 0.
            Assert.Equal(expected, Func2.Fbm(Func2.Constant(1f), octaves, 2, 1)(Vector.Zero), 5);
        }

        [Fact]
        public void OctavesOfMinusTwoAreRejected()
        {
            // Unlike -1.5 above, a count of -2 fails while the field is being built, and the error
            // names the argument count.
            var error = Assert.Throws<ArgumentException>(() => Func2.Fbm(Func2.Constant(1f), -2, 2, 1));
            Assert.Equal("count", error.ParamName);
        }

        [Fact]
        public void DomainWarpMovesThePointByTheWarpField()
        {
            var p = new Vector(1, 2);
            // A warp amount of 0 must leave the noise unchanged.
            Assert.Equal(Func2.Noise(p), Func2.Noise.VariableLacunarity(0f)(p));
            var half = new Vector(0.5f, 0.5f);
            // The gradient noise is read at p + (0.5, 0.5), scaled by the warp amount and added to
            // p before the noise samples.
            Assert.Equal(Func2.Noise(p + Func2.GradientNoise(p + half) * 0.3f), Func2.Noise.VariableLacunarity(0.3f)(p));
            // The warp field is read at p + (0.5, 0.5): p + (p + half) * 2 * 0.5.
            Assert.Equal(new Vector(2.5f, 4.5f), Func2.VariableLacunarity(Func2.Position, v => v * 2, 0.5f)(p));
        }

        [Fact]
        public void CellularNoiseFindsTheNearestFeaturePoints()
        {
            var p = new Vector(0.3f, 0.4f);
            // A zero basis puts each feature point at its cell centre: (0.5, 0.5), then (-0.5, 0.5).
            Assert.Equal(MathF.Sqrt(0.05f), zero.Voronoi(2, 1)(p), 5);
            // The expected 0.3 is the sum of the absolute offsets, 0.2 + 0.1.
            Assert.Equal(0.3f, zero.Voronoi(1, 1)(p), 5);
            // The second point (-0.5, 0.5) is offset by (0.8, 0.1), so the distance is the square
            // root of 0.65.
            Assert.Equal(MathF.Sqrt(0.65f), zero.Voronoi((a, b) => b, 2, 1)(p), 5);
            Assert.Equal(new Vector(0.5f, 0.5f), zero.VoronoiCell(2, 1)(p));
            Assert.Equal(new Vector(-0.5f, 0.5f), zero.VoronoiCell((a, b) => b, 2, 1)(p));
            // The default basis is the gradient noise.
            Assert.Equal(Func2.Voronoi(Func2.GradientNoise, (a, b) => a, 2, 1)(p), Func2.Voronoi(2, 1)(p));
            Assert.Equal(Func2.VoronoiCell(Func2.GradientNoise, (a, b) => a, 2, 1)(p), Func2.VoronoiCell(2, 1)(p));
        }

        [Fact]
        public void CellularSearchKeepsTheFirstOfEqualPointsAndFloorsNegatives()
        {
            // (1, 0.5) lies halfway between (0.5, 0.5) and (1.5, 0.5); the later one goes second.
            var between = new Vector(1, 0.5f);
            // Both distances are 0.5, so their difference is 0.
            Assert.Equal(0f, zero.Voronoi((a, b) => b - a, 2, 1)(between));
            // Of the two equally near centres, the first found is reported as nearest.
            Assert.Equal(new Vector(0.5f, 0.5f), zero.VoronoiCell(2, 1)(between));
            Assert.Equal(new Vector(1.5f, 0.5f), zero.VoronoiCell((a, b) => b, 2, 1)(between));
            // -0.9 falls into cell -1, so the search reaches the centre -1.5 for the second distance.
            Assert.Equal(0.6f, zero.Voronoi((a, b) => b, 2, 1)(new Vector(-0.9f, 0.5f)), 5);
        }
    }
}

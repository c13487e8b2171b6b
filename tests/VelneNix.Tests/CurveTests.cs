/*
 * Tests of the one-dimensional curves and colour ramps built by Func1. Each assertion builds a
 * curve, applies it to one input and compares the result with a value worked out by hand, to five
 * decimal places where float rounding enters. The ramp tests check several behaviours: stops given
 * out of order, stops packed as unsigned integers with positions divided by a maximum, ends held
 * outside the range, NaN input, a hard step where two stops share a position, and an empty stop
 * table.
 */
using System;
using VelneNix.Maths;

namespace VelneNix.Tests
{
    public class CurveTests
    {
        [Fact]
        public void ScalarCurvesFollowTheirSlopes()
        {
            // exp(-2) at 0.75: 1 / (1 + e^-2).
            Assert.Equal(0.880797f, Func1.Logistic(4, 0)(0.75f), 5);
            // The expected 7 is 2 * 3 + 1.
            Assert.Equal(7f, Func1.Linear(2, 1)(3));
            Assert.Equal(0.3f, Func1.Clamp(0, 1)(0.3f));
            Assert.Equal(1f, Func1.Clamp(0, 1)(1.5f));
            Assert.Equal(1f, Func1.Threshold(0.5f)(0.5f));
            Assert.Equal(0f, Func1.Threshold(0.5f)(0.4f));
            // 0.4 lies halfway between the ends 0.2 and 0.6, so the ramp is expected to give 0.5.
            Assert.Equal(0.5f, Func1.Threshold(0.2f, 0.6f)(0.4f), 5);
            // Both values fit a rise over a margin of 1 before 2 (1.5 is halfway up from 1) and a
            // fall over a margin of 2 after 4 (5 is halfway down to 6).
            Assert.Equal(0.5f, Func1.LinearUpDown(2, 4, 1, 2)(1.5f));
            Assert.Equal(0.5f, Func1.LinearUpDown(2, 4, 1, 2)(5f));
        }

        [Fact]
        public void ColourRampsSortTheirStopsAndMixBetweenThem()
        {
            // Rows out of order: blue at 1 before red at 0.
            var ramp = Func1.RgbaMap(new float[,] { { 1, 0, 0, 1, 1 }, { 0, 1, 0, 0, 1 } });
            // After sorting, red sits at 0 and blue at 1, so 0.25 mixes 0.75 of red with 0.25 of
            // blue.
            Near.Equal(new Rgba(0.75f, 0, 0.25f, 1), ramp(0.25f));
            // Positions 51/255 = 0.2 and 255/255 = 1, colours packed as RRGGBBAA.
            var packed = Func1.RgbaMap(255, new uint[,] { { 255, 0x0000FFFF }, { 51, 0xFF0000FF } });
            // 0.6 lies halfway between the stops at 0.2 and 1, so red and blue each give half.
            Near.Equal(new Rgba(0.5f, 0, 0.5f, 1), packed(0.6f));
        }

        [Theory]
        [InlineData(0f, 0xFF0000FFu)]
        [InlineData(0.2f, 0xFF0000FFu)]
        [InlineData(0.6f, 0x0000FFFFu)]
        [InlineData(1.5f, 0xFFFFFFFFu)]
        [InlineData(float.NaN, 0xFFFFFFFFu)]
        public void ColourRampHoldsItsEndsAndStops(float offset, uint expected)
        {
            // Positions 2, 6 and 10 over 10 become 0.2, 0.6 and 1. Inputs at or below the first
            // stop stay red, and inputs past the last stop stay white. NaN is expected to give
            // white as well.
            var ramp = Func1.RgbaMap(10, new uint[,] { { 2, 0xFF0000FF }, { 6, 0x0000FFFF }, { 10, 0xFFFFFFFF } });
            Assert.Equal(Rgba.FromUInt32(expected), ramp(offset));
        }

        [Fact]
        public void ColourRampStepsHardAtSharedPositionsAndNeedsAStop()
        {
            var ramp = Func1.RgbaMap(new float[,] { { 0, 0, 0, 0, 1 }, { 0.5f, 1, 0, 0, 1 }, { 0.5f, 0, 0, 1, 1 }, { 1, 1, 1, 1, 1 } });
            // Two stops at 0.5: 0.5 gives one of them unmixed, the later, while just below it the
            // mix from black nears the earlier one.
            Rgba at = ramp(0.5f);
            Assert.Contains(at, new[] { Rgba.Red, Rgba.Blue });
            // Just below 0.5 the red channel is close to 1, so a gap above 0.9 passes only when
            // the colour at 0.5 is the blue stop.
            Assert.True(Math.Abs(at.R - ramp(0.4999f).R) > 0.9f);
            // The empty table is accepted when the ramp is built, and the exception is expected
            // only when the ramp is called.
            Assert.Throws<IndexOutOfRangeException>(() => Func1.RgbaMap(new float[0, 5])(0.5f));
        }

        [Theory]
        [InlineData(0.5f, 0f)]
        [InlineData(0.50001f, 1f)]
        public void LinearRampWithEqualEndsIsAStep(float s, float expected)
        {
            // With both ends at 0.5 the step is exclusive: 0.5 itself gives 0 and anything above
            // it gives 1.
            Assert.Equal(expected, Func1.Threshold(0.5f, 0.5f)(s));
        }

        [Theory]
        [InlineData(0.999f, 0f)]
        [InlineData(1f, 1f)]
        [InlineData(1.999f, 1f)]
        [InlineData(2f, 0f)]
        public void TrapezoidWithZeroMarginsHasHardEdges(float s, float expected)
        {
            // The start 1 is inclusive and the end 2 exclusive, with no slope on either side.
            Assert.Equal(expected, Func1.LinearUpDown(1, 2, 0, 0)(s));
        }
    }
}

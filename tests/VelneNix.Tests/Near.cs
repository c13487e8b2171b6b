/*
 * Assertion helpers that compare Vector and Rgba values one component at a time, each rounded to a
 * given number of decimal places (4 unless stated). A mismatch therefore reports the first
 * differing component and its two values rather than whole structs.
 */
using VelneNix.Maths;

namespace VelneNix.Tests
{
    /// <summary>
    /// Component-wise float comparison to a number of decimal places.
    /// </summary>
    internal static class Near
    {
        internal static void Equal(Vector expected, Vector actual, int precision = 4)
        {
            Assert.Equal(expected.X, actual.X, precision);
            Assert.Equal(expected.Y, actual.Y, precision);
        }

        internal static void Equal(Rgba expected, Rgba actual, int precision = 4)
        {
            Assert.Equal(expected.R, actual.R, precision);
            Assert.Equal(expected.G, actual.G, precision);
            Assert.Equal(expected.B, actual.B, precision);
            Assert.Equal(expected.A, actual.A, precision);
        }
    }
}

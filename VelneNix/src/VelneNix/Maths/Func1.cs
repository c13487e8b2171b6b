/*
 * Builds Func<float, float> and Func<float, Rgba> values by wrapping closure objects from
 * Closures.ColorStops with Interop.func1. The RgbaMap overloads turn each row of a two-dimensional
 * stops array into a (float, Rgba) entry. They sort the entries by their first item and hand the
 * sorted array to the internal overload, which wraps the lookup closure.
 */
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using System;

namespace VelneNix.Maths
{
    [Serializable]
    public class Func1
    {
        public static Func<float, float> Logistic(float scale, float shift)
        {
            return Interop.func1<float>(new Closures.ColorStops.SigmoidFunction(scale, shift));
        }

        public static Func<float, float> Linear(float scale, float shift)
        {
            return Interop.func1<float>(new Closures.ColorStops.ScaleBiasFunction(scale, shift));
        }

        public static Func<float, float> Clamp(float min, float max)
        {
            return Interop.func1<float>(new Closures.ColorStops.ClampFunction(min, max));
        }

        /// <summary>
        /// This two-argument Threshold wraps a different closure type from the one-argument
        /// overload below.
        /// </summary>
        public static Func<float, float> Threshold(float min, float max)
        {
            return Interop.func1<float>(new Closures.ColorStops.LinearRampFunction(min, max));
        }

        public static Func<float, float> Threshold(float level)
        {
            return Interop.func1<float>(new Closures.ColorStops.ThresholdFunction(level));
        }

        public static Func<float, float> LinearUpDown(float min, float max, float minMargin, float maxMargin)
        {
            return Interop.func1<float>(new Closures.ColorStops.TrapezoidFunction(min, max, minMargin, maxMargin));
        }

        public static Func<float, VelneNix.Maths.Rgba> RgbaMap(float[,] stops)
        {
            FSharpFunc<Tuple<float, VelneNix.Maths.Rgba>, float> keySelector = new Closures.ColorStops.FirstItemSelector();
            // GetLength(0) is the row count. An array with zero rows gives an empty entry array,
            // which is still sorted and passed on.
            int count = stops.GetLength(0);
            Tuple<float, VelneNix.Maths.Rgba>[] entries = new Tuple<float, VelneNix.Maths.Rgba>[count];
            for (int index = 0; index < count; index++)
            {
                entries[index] = Closures.ColorStops.MakeFloatStop(stops, index);
            }
            // SortBy returns a new array ordered by the key that FirstItemSelector picks. The
            // internal overload does no sorting of its own.
            return VelneNix.Maths.Func1.RgbaMap(ArrayModule.SortBy<Tuple<float, VelneNix.Maths.Rgba>, float>(keySelector, entries));
        }

        public static Func<float, VelneNix.Maths.Rgba> RgbaMap(uint max, uint[,] stops)
        {
            FSharpFunc<Tuple<float, VelneNix.Maths.Rgba>, float> keySelector = new Closures.ColorStops.FirstItemSelector();
            int count = stops.GetLength(0);
            Tuple<float, VelneNix.Maths.Rgba>[] entries = new Tuple<float, VelneNix.Maths.Rgba>[count];
            for (int index = 0; index < count; index++)
            {
                // Unlike the float overload, max is passed along with every row into MakeUIntStop.
                entries[index] = Closures.ColorStops.MakeUIntStop(stops, max, index);
            }
            return VelneNix.Maths.Func1.RgbaMap(ArrayModule.SortBy<Tuple<float, VelneNix.Maths.Rgba>, float>(keySelector, entries));
        }

        /// <summary>
        /// Being internal, this is reached from outside the assembly only through the public
        /// overloads, and each of those sorts first.
        /// </summary>
        internal static Func<float, VelneNix.Maths.Rgba> RgbaMap(Tuple<float, VelneNix.Maths.Rgba>[] sorted)
        {
            return Interop.func1<VelneNix.Maths.Rgba>(new Closures.ColorStops.ColorRampLookup(sorted));
        }
    }
}

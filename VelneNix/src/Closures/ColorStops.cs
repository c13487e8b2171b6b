/*
 * Turns gradient stop tables into (offset, color) pairs, and supplies float shaping functions and
 * a ramp lookup that blends the two stops around a query offset. ColorRampLookup scans its stop
 * array with OffsetPredicate through Array.FindIndex and lerps between the bracketing colors. The
 * shaping classes, FirstItemSelector and the lookup derive from FSharpFunc, so they can be passed
 * as F# function values. Their parameters are public fields set once by each constructor.
 */
namespace Closures {
    internal static class ColorStops {
        /// <summary>
        /// Reads row i of a five-column table: column 0 is the offset, used as stored with no
        /// scaling, and columns 1 to 4 go to the Rgba constructor in that order.
        /// </summary>
        internal static global::System.Tuple<float,  global::VelneNix.Maths.Rgba> MakeFloatStop (float[,] stops, int i) {
            return (new global::System.Tuple<float,  global::VelneNix.Maths.Rgba> (stops [i, 0], (new global::VelneNix.Maths.Rgba (stops [i, 1], stops [i, 2], stops [i, 3], stops [i, 4]))));
        }
        /// <summary>
        /// Column 0 is an integer offset divided by max to give a fraction, and column 1 is a
        /// packed color for Rgba.FromUInt32. For example, offset 128 with max 255 gives about
        /// 0.502. A max of 0 makes the float division yield infinity or NaN.
        /// </summary>
        internal static global::System.Tuple<float,  global::VelneNix.Maths.Rgba> MakeUIntStop (uint[,] stops, uint max, int i) {
            return (new global::System.Tuple<float,  global::VelneNix.Maths.Rgba> ((float)stops [i, 0] / (float)max, (global::VelneNix.Maths.Rgba.FromUInt32 (stops [i, 1]))));
        }
        /// <summary>
        /// Logistic curve centered where s + shift is 0.5. The shifted input is mapped from 0..1 to
        /// -1..1 and multiplied by scale, so a larger scale gives a steeper step. With scale 5 and
        /// shift 0, s = 0.5 gives exponent 0 and result 0.5, while s = 1 gives exponent -5 and
        /// about 0.993.
        /// </summary>
        [global::System.Serializable]
        internal class SigmoidFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float scale;
            public float shift;
            internal SigmoidFunction (float scale,  float shift) {
                this.scale = scale;
                this.shift = shift;
            }
            public sealed override float Invoke (float s) {
                float exponent = -((s + shift) * 2f - 1f) * scale;
                return 1f / (1f + (float)global::System.Math.Exp (exponent));
            }
        }
        /// <summary>
        /// Affine map; for example, scale 2 with shift -1 turns 0..1 into -1..1.
        /// </summary>
        [global::System.Serializable]
        internal class ScaleBiasFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float scale;
            public float shift;
            internal ScaleBiasFunction (float scale,  float shift) {
                this.scale = scale;
                this.shift = shift;
            }
            public sealed override float Invoke (float s) {
                return s * scale + shift;
            }
        }
        [global::System.Serializable]
        internal class ClampFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float min;
            public float max;
            internal ClampFunction (float min,  float max) {
                this.min = min;
                this.max = max;
            }
            public sealed override float Invoke (float s) {
                return global::VelneNix.Maths.Scalar.Clamp (s, min, max);
            }
        }
        /// <summary>
        /// Maps min..max onto 0..1 and saturates outside it: with min 0.2 and max 0.6, s = 0.4
        /// gives 0.5. When min equals max the division branch is never reached, so the ramp becomes
        /// a hard step at min.
        /// </summary>
        [global::System.Serializable]
        internal class LinearRampFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float min;
            public float max;
            internal LinearRampFunction (float min,  float max) {
                this.min = min;
                this.max = max;
            }
            public sealed override float Invoke (float s) {
                if ((s <= min)) {
                    return 0f;
                } else if ((s < max)) {
                    return (s - min) / (max - min);
                } else {
                    return 1f;
                };
            }
        }
        /// <summary>
        /// An input exactly equal to level counts as reaching it and returns 1.
        /// </summary>
        [global::System.Serializable]
        internal class ThresholdFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float level;
            internal ThresholdFunction (float level) {
                this.level = level;
            }
            public sealed override float Invoke (float s) {
                if ((s >= level)) {
                    return 1f;
                }
                return 0f;
            }
        }
        /// <summary>
        /// Plateau of 1 on min..max, with shoulders that fall linearly to 0 over minMargin below
        /// and maxMargin above. With min 2 and minMargin 1, s = 1.5 gives 1 - 0.5 / 1 = 0.5. With a
        /// zero margin, the earlier comparison already catches every input that would reach that
        /// division.
        /// </summary>
        [global::System.Serializable]
        internal class TrapezoidFunction : global::Microsoft.FSharp.Core.FSharpFunc<float, float> {
            public float min;
            public float max;
            public float minMargin;
            public float maxMargin;
            internal TrapezoidFunction (float min,  float max,  float minMargin,  float maxMargin) {
                this.min = min;
                this.max = max;
                this.minMargin = minMargin;
                this.maxMargin = maxMargin;
            }
            public sealed override float Invoke (float s) {
                if ((s < (min - minMargin))) {
                    return 0f;
                } else if ((s < min)) {
                    return 1f - (min - s) / minMargin;
                } else if ((s < max)) {
                    return 1f;
                } else if ((s < (max + maxMargin))) {
                    return 1f - (s - max) / maxMargin;
                } else {
                    return 0f;
                };
            }
        }
        [global::System.Serializable]
        internal class FirstItemSelector : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  global::VelneNix.Maths.Rgba>, float> {
            internal FirstItemSelector () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  global::VelneNix.Maths.Rgba> tuple) {
                return tuple.Item1;
            }
        }
        /// <summary>
        /// Matches stops whose offset is strictly greater than the stored one; the strict test is
        /// what lets a stop exactly at the query act as the lower bracket.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping (global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class OffsetPredicate {
            public float offset;
            public OffsetPredicate (float offset) {
                this.offset = offset;
            }
            internal bool Invoke (global::System.Tuple<float, global::VelneNix.Maths.Rgba> obj) {
                return (offset < obj.Item1);
            }
        }
        /// <summary>
        /// Expects the stops sorted by ascending offset and at least one stop, since the fallback
        /// indexes the last element. The stop before the match has an offset at or below the query
        /// and the match one above it, so t1 - t0 is positive.
        /// </summary>
        [global::System.Serializable]
        internal class ColorRampLookup : global::Microsoft.FSharp.Core.FSharpFunc<float, global::VelneNix.Maths.Rgba> {
            public global::System.Tuple<float,  global::VelneNix.Maths.Rgba>[] sorted;
            internal ColorRampLookup (global::System.Tuple<float,  global::VelneNix.Maths.Rgba>[] sorted) {
                this.sorted = sorted;
            }
            public sealed override global::VelneNix.Maths.Rgba Invoke (float offset) {
                int index;
                global::VelneNix.Maths.Rgba left;
                global::VelneNix.Maths.Rgba right;
                float t1;
                float t0;
                index = (global::System.Array.FindIndex<global::System.Tuple<float,  global::VelneNix.Maths.Rgba>> (sorted, (new global::System.Predicate<global::System.Tuple<float,  global::VelneNix.Maths.Rgba>> ((new global::Closures.ColorStops.OffsetPredicate (offset)).Invoke))));
                // An index of -1 means no stop lies beyond the offset, so the last color is
                // returned. An index of 0 means the offset precedes every stop, so the first color
                // is returned.
                if ((index == -1)) {
                    return (sorted [((sorted.Length) - 1)]).Item2;
                } else if ((index == 0)) {
                    return (sorted [0]).Item2;
                };
                // Example with stops at 0, 0.5 and 1: offset 0.75 finds index 2, brackets 0.5 and
                // 1, and blends with weight (0.75 - 0.5) / 0.5 = 0.5. With duplicate offsets, the
                // lower stop is the last of the equal group.
                global::System.Tuple<float,  global::VelneNix.Maths.Rgba> lower = (sorted [(index - 1)]);
                global::System.Tuple<float,  global::VelneNix.Maths.Rgba> upper = (sorted [index]);
                left = lower.Item2;
                right = upper.Item2;
                t0 = lower.Item1;
                t1 = upper.Item1;
                return (global::VelneNix.Maths.Rgba.Lerp (left,  right,  global::VelneNix.Maths.Scalar.Clamp ((offset - t0) / (t1 - t0), 0f,  1f)));
            }
        }
    }
}

/*
 * Supplies function objects over 2D vectors for procedural noise: constants and norms, tuple
 * adapters for arithmetic, wrappers around the ScalarNoise and GradientNoise samplers, a radial
 * spiral, fractal octave sums, domain warping and cellular feature-point distance. Most derive
 * from FSharpFunc and keep their settings in public fields set once by the constructor. The
 * composite classes hold System.Func delegates as their basis, so a sampler's Invoke can be passed
 * in to feed an octave sum, a warp or a cellular search. The fractal classes share one loop shape:
 * exp holds per-octave weights, its length bounds the loop, and the sample point is multiplied by
 * lacunarity between octaves.
 */
namespace Closures {
    internal static class Functions {
        /// <summary>
        /// Ignores the point and returns the stored value, giving a flat field of any type T.
        /// </summary>
        [global::System.Serializable]
        internal class ConstantFunction<T> : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, T> {
            public T value;
            internal ConstantFunction (T value) {
                this.value = value;
            }
            public sealed override T Invoke (global::VelneNix.Maths.Vector p) {
                return value;
            }
        }
        /// <summary>
        /// Euclidean length, taken as the square root of the vector's dot product with itself; (3,
        /// 4) gives 5.
        /// </summary>
        [global::System.Serializable]
        internal class NormFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            internal NormFunction () {
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                float lengthSquared = global::VelneNix.Maths.Vector.Dot (p, p);
                return ((float)global::System.Math.Sqrt ((double)lengthSquared));
            }
        }
        /// <summary>
        /// Same as NormFunction without the square root, so (3, 4) gives 25; comparisons between
        /// lengths keep the same order.
        /// </summary>
        [global::System.Serializable]
        internal class SquaredNormFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            internal SquaredNormFunction () {
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                return global::VelneNix.Maths.Vector.Dot (p, p);
            }
        }
        /// <summary>
        /// Delegates to Vector.MinkowskyDistance with the exponent fixed at construction.
        /// </summary>
        [global::System.Serializable]
        internal class MinkowskyDistanceFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public float minkowsky;
            internal MinkowskyDistanceFunction (float minkowsky) {
                this.minkowsky = minkowsky;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                return (p.MinkowskyDistance (minkowsky));
            }
        }
        [global::System.Serializable]
        internal class IdentityFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            internal IdentityFunction () {
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                return p;
            }
        }
        /// <summary>
        /// Builds a Vector from an (x, y) tuple, Item1 as x and Item2 as y.
        /// </summary>
        [global::System.Serializable]
        internal class VectorFromTuple : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float>, global::VelneNix.Maths.Vector> {
            internal VectorFromTuple () {
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::System.Tuple<float,  float> tupledArg) {
                float x = tupledArg.Item1;
                float y = tupledArg.Item2;
                return new global::VelneNix.Maths.Vector (x, y);
            }
        }
        /// <summary>
        /// Exposes + as a one-argument function of a tupled pair; MultiplyPair, MinPair and MaxPair
        /// below follow the same shape.
        /// </summary>
        [global::System.Serializable]
        internal class AddPair : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float>, float> {
            internal AddPair () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  float> tupledArg) {
                float left = tupledArg.Item1;
                float right = tupledArg.Item2;
                return (left + right);
            }
        }
        [global::System.Serializable]
        internal class MultiplyPair : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float>, float> {
            internal MultiplyPair () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  float> tupledArg) {
                float left = tupledArg.Item1;
                float right = tupledArg.Item2;
                return (left * right);
            }
        }
        /// <summary>
        /// The tuple order is value, min, max, matching the argument order of Scalar.Clamp.
        /// </summary>
        [global::System.Serializable]
        internal class ClampTriple : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float, float>, float> {
            internal ClampTriple () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  float, float> tupledArg) {
                float value = tupledArg.Item1;
                float min = tupledArg.Item2;
                float max = tupledArg.Item3;
                return (global::VelneNix.Maths.Scalar.Clamp (value, min, max));
            }
        }
        [global::System.Serializable]
        internal class MinPair : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float>, float> {
            internal MinPair () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  float> tupledArg) {
                float left = tupledArg.Item1;
                float right = tupledArg.Item2;
                return (global::VelneNix.Maths.Scalar.Min (left, right));
            }
        }
        [global::System.Serializable]
        internal class MaxPair : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<float,  float>, float> {
            internal MaxPair () {
            }
            public sealed override float Invoke (global::System.Tuple<float,  float> tupledArg) {
                float left = tupledArg.Item1;
                float right = tupledArg.Item2;
                return (global::VelneNix.Maths.Scalar.Max (left, right));
            }
        }
        /// <summary>
        /// Adapts a two-argument System.Func into a function of one tuple, passing Item1 and Item2
        /// in that order.
        /// </summary>
        [global::System.Serializable]
        internal class TupleSelectorFunction<T1, T2, TResult> : global::Microsoft.FSharp.Core.FSharpFunc<global::System.Tuple<T1,  T2>, TResult> {
            public global::System.Func<T1, T2, TResult> selector;
            internal TupleSelectorFunction (global::System.Func<T1, T2, TResult> selector) {
                this.selector = selector;
            }
            public sealed override TResult Invoke (global::System.Tuple<T1,  T2> tupledArg) {
                T1 first = tupledArg.Item1;
                T2 second = tupledArg.Item2;
                return (selector.Invoke (first, second));
            }
        }
        /// <summary>
        /// Unpacks the vector into its x and y components for ScalarNoise.sample2.
        /// </summary>
        [global::System.Serializable]
        internal class SampleNoiseFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            internal SampleNoiseFunction () {
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.ScalarNoise.sample2 (p.xValue, p.yValue));
            }
        }
        /// <summary>
        /// Multiplies a vector by a fixed factor; VectorMultiplier further down has the same body.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping (global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class VectorScaler {
            public float scale;
            public VectorScaler (float scale) {
                this.scale = scale;
            }
            internal global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector arg) {
                return (arg * scale);
            }
        }
        /// <summary>
        /// Hands the stored coordinate transform and the point to ScalarNoise.repeatingSample2,
        /// which decides how the transform is applied.
        /// </summary>
        [global::System.Serializable]
        internal class RepeatingSampleFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> transform;
            internal RepeatingSampleFunction (global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> transform) {
                this.transform = transform;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.ScalarNoise.repeatingSample2 (transform, p));
            }
        }
        /// <summary>
        /// Wraps GradientNoise.gradient2; VectorGradientSampler and GradientSampler2 further down
        /// make the same call.
        /// </summary>
        [global::System.Serializable]
        internal class GradientSampler : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            internal GradientSampler () {
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.GradientNoise.gradient2 (p));
            }
        }
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping (global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class VectorMultiplier {
            public float scale;
            public VectorMultiplier (float scale) {
                this.scale = scale;
            }
            internal global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector arg) {
                return (arg * scale);
            }
        }
        /// <summary>
        /// Vector-valued counterpart of RepeatingSampleFunction, going through
        /// GradientNoise.repeatGradient2.
        /// </summary>
        [global::System.Serializable]
        internal class RepeatGradientFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> transform;
            internal RepeatGradientFunction (global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> transform) {
                this.transform = transform;
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.GradientNoise.repeatGradient2 (transform, p));
            }
        }
        /// <summary>
        /// Distance from a point to a spiral whose arms are radiusRate apart. turns is the point's
        /// angle as a fraction of Scalar.TwoPi, and arm n sits at radius (turns + n) * radiusRate
        /// along that angle. The method rounds to the nearest n and returns the gap to that arm,
        /// divided by twice radiusRate.
        /// </summary>
        [global::System.Serializable]
        internal class RadialRingFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public float radiusRate;
            internal RadialRingFunction (float radiusRate) {
                this.radiusRate = radiusRate;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                float angle, radius, rawAngle;
                float y = p.yValue;
                float x = p.xValue;
                rawAngle = ((float)global::System.Math.Atan2 ((double)y,  (double)x));
                float normalizedAngle;
                // Atan2 gives a signed angle; shifting negative results up by Scalar.TwoPi keeps
                // the angle, and therefore turns, non-negative.
                if ((rawAngle < 0f)) {
                    normalizedAngle = (rawAngle + global::VelneNix.Maths.Scalar.TwoPi);
                } else {
                    normalizedAngle = rawAngle;
                };
                angle = normalizedAngle;
                float lengthSquared = global::VelneNix.Maths.Vector.Dot (p, p);
                radius = ((float)global::System.Math.Sqrt ((double)lengthSquared));
                float turns = (angle / global::VelneNix.Maths.Scalar.TwoPi);
                // Adding 0.5 before Floor rounds to the nearest arm index. Trace with radiusRate 1
                // and point (2.5, 0): turns 0, radius 2.5, k = 3, ring 3, arm radius 3, result |3
                // - 2.5| / 2 = 0.25. Point (2, 0) lies on an arm and gives 0.
                float k = ((radius / radiusRate) + 0.5f) - turns;
                float ring = ((float)global::System.Math.Floor ((double)k));
                k = ((turns + ring) * radiusRate);
                // Rounding leaves a gap of at most half of radiusRate, so dividing by twice
                // radiusRate keeps the result between 0 and 0.25.
                return (global::VelneNix.Maths.Scalar.Abs ((k - radius)) / (radiusRate * 2f));
            }
        }
        /// <summary>
        /// Weighted octave sum: octave i samples basis at point times lacunarity to the power i and
        /// multiplies by exp[i]. With lacunarity 2 and exp {1, 0.5, 0.25} the result is basis(p) +
        /// 0.5 basis(2p) + 0.25 basis(4p). An empty exp returns 0 without calling basis.
        /// </summary>
        [global::System.Serializable]
        internal class FractalSumFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, float> basis;
            public float lacunarity;
            public float[] exp;
            internal FractalSumFunction (global::System.Func<global::VelneNix.Maths.Vector, float> basis,  float lacunarity,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.exp = exp;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector point) {
                float sum = 0f;
                global::VelneNix.Maths.Vector current = point;
                int octave = 0;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    sum = sum + basis.Invoke (current) * exp [octave];
                    // The point is scaled after sampling, so the first octave uses the unscaled
                    // point.
                    current = current * lacunarity;
                };
                return sum;
            }
        }
        /// <summary>
        /// Vector-valued counterpart of FractalSumFunction; an empty exp yields the zero vector.
        /// </summary>
        [global::System.Serializable]
        internal class FractalVectorSumFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis;
            public float lacunarity;
            public float[] exp;
            internal FractalVectorSumFunction (global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis,  float lacunarity,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.exp = exp;
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector point) {
                global::VelneNix.Maths.Vector sum = new global::VelneNix.Maths.Vector (0f, 0f);
                global::VelneNix.Maths.Vector current = point;
                int octave = 0;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    sum = sum + basis.Invoke (current) * exp [octave];
                    current = current * lacunarity;
                };
                return sum;
            }
        }
        /// <summary>
        /// Multiplies the octave signals (basis + offset) * exp[i] together, except the last
        /// octave, whose signal is added instead. Starting from 1, an exp of length 3 gives s0 * s1
        /// + s2, length 1 gives 1 + s0, and an empty exp returns 1.
        /// </summary>
        [global::System.Serializable]
        internal class MultifractalFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, float> basis;
            public float lacunarity;
            public float offset;
            public float[] exp;
            internal MultifractalFunction (global::System.Func<global::VelneNix.Maths.Vector, float> basis,  float lacunarity,  float offset,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.offset = offset;
                this.exp = exp;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector point) {
                float value = 1f;
                global::VelneNix.Maths.Vector current = point;
                int octave = 0;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    float signal = (basis.Invoke (current) + offset) * exp [octave];
                    float next;
                    // The final octave is added rather than multiplied, so even a zero product
                    // from the earlier octaves still leaves the last signal in the result.
                    if ((octave == (exp.Length - 1))) {
                        next = (value + signal);
                    } else {
                        next = (value * signal);
                    };
                    value = next;
                    current = current * lacunarity;
                };
                return value;
            }
        }
        /// <summary>
        /// The first octave is offset + basis(point) with no weight, so exp[0] is never read. Each
        /// later octave multiplies the running value by 1 + (basis + offset) * exp[i]. With an exp
        /// of length 0 or 1 the loop does not run, and the unweighted first octave is returned.
        /// </summary>
        [global::System.Serializable]
        internal class HybridMultifractalFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, float> basis;
            public float lacunarity;
            public float offset;
            public float[] exp;
            internal HybridMultifractalFunction (global::System.Func<global::VelneNix.Maths.Vector, float> basis,  float lacunarity,  float offset,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.offset = offset;
                this.exp = exp;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector point) {
                float value = offset + basis.Invoke (point);
                global::VelneNix.Maths.Vector current = (point * lacunarity);
                int octave = 1;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    // value + value * x equals value * (1 + x), so a zero signal leaves value
                    // unchanged. Example: value 1.2 and basis + offset of 0.5 with exp 0.5 give
                    // 1.2 * 1.25 = 1.5.
                    value = value + value * (basis.Invoke (current) + offset) * exp [octave];
                    current = current * lacunarity;
                };
                return value;
            }
        }
        /// <summary>
        /// Expects at least one entry in exp, because exp[0] weights the first octave before the
        /// loop. Each later signal is added scaled by weight, the running product of earlier
        /// signals, capped at 1 before use. Strong earlier octaves therefore cannot amplify later
        /// ones, while weak ones damp them.
        /// </summary>
        [global::System.Serializable]
        internal class WeightedFractalFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, float> basis;
            public float lacunarity;
            public float offset;
            public float[] exp;
            internal WeightedFractalFunction (global::System.Func<global::VelneNix.Maths.Vector, float> basis,  float lacunarity,  float offset,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.offset = offset;
                this.exp = exp;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector point) {
                float value = (offset + basis.Invoke (point)) * exp [0];
                float weight = value;
                global::VelneNix.Maths.Vector current = (point * lacunarity);
                int octave = 1;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    // Only the upper bound is applied. Trace with offset 1, exp {1, 0.5} and basis
                    // values 0.5 then 0.2: value and weight start at 1.5, and weight is capped to
                    // 1. The second signal is 1.2 * 0.5 = 0.6, so value becomes 2.1 and weight
                    // 0.6.
                    if ((weight > 1f)) {
                        weight = 1f;
                    };
                    float signal = (basis.Invoke (current) + offset) * exp [octave];
                    value = value + weight * signal;
                    weight = weight * signal;
                    current = current * lacunarity;
                };
                return value;
            }
        }
        /// <summary>
        /// Ridge transform: offset - |basis| peaks where basis crosses zero, and squaring sharpens
        /// that peak. The first octave enters unweighted, so exp[0] is not read. Each later octave
        /// is scaled by a weight, the previous signal times gain clamped to 0..1, and then by
        /// exp[i].
        /// </summary>
        [global::System.Serializable]
        internal class RidgedFractalFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, float> basis;
            public float lacunarity;
            public float offset;
            public float gain;
            public float[] exp;
            internal RidgedFractalFunction (global::System.Func<global::VelneNix.Maths.Vector, float> basis,  float lacunarity,  float offset,  float gain,  float[] exp) {
                this.basis = basis;
                this.lacunarity = lacunarity;
                this.offset = offset;
                this.gain = gain;
                this.exp = exp;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector point) {
                float signal;
                float ridge = offset - global::VelneNix.Maths.Scalar.Abs (basis.Invoke (point));
                signal = ridge * ridge;
                float value = signal;
                global::VelneNix.Maths.Vector current = point;
                int octave = 1;
                for (; (octave < exp.Length); octave = (octave + 1)) {
                    // Unlike the other fractal loops, the point is scaled before sampling, because
                    // the first octave was already sampled above the loop.
                    current = current * lacunarity;
                    // The weight is taken from the previous octave's signal before signal is
                    // overwritten. With offset 1 and gain 2, a first basis of 0 gives signal 1 and
                    // weight 1. A first basis of 0.8 gives signal 0.04 and weight 0.08, nearly
                    // silencing the next octave.
                    float weight = global::VelneNix.Maths.Scalar.Clamp (signal * gain,  0f,  1f);
                    float nextRidge = offset - global::VelneNix.Maths.Scalar.Abs (basis.Invoke (current));
                    signal = nextRidge * nextRidge * weight;
                    value = value + signal * exp [octave];
                };
                return value;
            }
        }
        /// <summary>
        /// Displaces the lookup point by vector noise before sampling basis. The warp is read at
        /// point + (0.5, 0.5), scaled by distortion and added to the point. A distortion of 0
        /// samples basis at the point itself.
        /// </summary>
        [global::System.Serializable]
        internal class DomainWarpFunction<T> : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, T> {
            public global::System.Func<global::VelneNix.Maths.Vector, T> basis;
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> vectorNoise;
            public float distortion;
            internal DomainWarpFunction (global::System.Func<global::VelneNix.Maths.Vector, T> basis,  global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> vectorNoise,  float distortion) {
                this.basis = basis;
                this.vectorNoise = vectorNoise;
                this.distortion = distortion;
            }
            public sealed override T Invoke (global::VelneNix.Maths.Vector point) {
                global::VelneNix.Maths.Vector displacement, warp;
                global::VelneNix.Maths.Vector half = new global::VelneNix.Maths.Vector (0.5f, 0.5f);
                warp = (vectorNoise.Invoke ((point + half)));
                displacement = (warp * distortion);
                return (basis.Invoke ((point + displacement)));
            }
        }
        /// <summary>
        /// Two-argument selector with the shape that CellularDistanceFunction expects; it returns
        /// the first argument, which there is the nearest distance.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping (global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class FirstFloatSelector {
            public FirstFloatSelector () {
            }
            internal float Invoke (float arg1, float arg2) {
                return arg1;
            }
        }
        /// <summary>
        /// Makes the same gradient2 call as GradientSampler.
        /// </summary>
        [global::System.Serializable]
        internal class VectorGradientSampler : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            internal VectorGradientSampler () {
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.GradientNoise.gradient2 (p));
            }
        }
        /// <summary>
        /// Each integer cell holds one feature point at its origin plus (0.5, 0.5) plus
        /// basis(origin) * scaling. The 3 by 3 block of cells around p is searched for the two
        /// nearest points. Distance is (|dx|^minkowsky + |dy|^minkowsky)^invExp, so minkowsky 2
        /// with invExp 0.5 gives Euclidean distance, and 1 with 1 gives Manhattan distance.
        /// selector then turns the nearest and second-nearest distances into the result.
        /// </summary>
        [global::System.Serializable]
        internal class CellularDistanceFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, float> {
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis;
            public global::System.Func<float, float, float> selector;
            public float minkowsky;
            public float invExp;
            public float scaling;
            internal CellularDistanceFunction (global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis,  global::System.Func<float, float, float> selector,  float minkowsky,  float invExp,  float scaling) {
                this.basis = basis;
                this.selector = selector;
                this.minkowsky = minkowsky;
                this.invExp = invExp;
                this.scaling = scaling;
            }
            public sealed override float Invoke (global::VelneNix.Maths.Vector p) {
                // Floor rather than a plain cast puts negative coordinates in the right cell: x =
                // -0.3 gives cell -1, where truncation would give 0.
                int cellX = ((int)((float)global::System.Math.Floor ((double)p.xValue)));
                int cellY = ((int)((float)global::System.Math.Floor ((double)p.yValue)));
                // Both start at float.MaxValue, so the first finite distances replace them; nine
                // cells are visited, so both are set whenever the distances are finite.
                float second = float.MaxValue;
                float first = float.MaxValue;
                for (int y = (cellY - 1); (y <= (cellY + 1)); y = (y + 1)) {
                    for (int x = (cellX - 1); (x <= (cellX + 1)); x = (x + 1)) {
                        global::VelneNix.Maths.Vector origin = new global::VelneNix.Maths.Vector ((float)x, (float)y);
                        // basis is evaluated at the integer cell origin rather than at p, and
                        // scaling sets how far the feature point strays from the cell center.
                        global::VelneNix.Maths.Vector jitter = (basis.Invoke (origin) * scaling);
                        global::VelneNix.Maths.Vector cell = (jitter + origin);
                        global::VelneNix.Maths.Vector half = new global::VelneNix.Maths.Vector (0.5f, 0.5f);
                        cell = (cell + half);
                        global::VelneNix.Maths.Vector diff = (p - cell);
                        float dx = global::VelneNix.Maths.Scalar.Abs (diff.xValue);
                        float dy = global::VelneNix.Maths.Scalar.Abs (diff.yValue);
                        float distance = global::VelneNix.Maths.Scalar.Pow (global::VelneNix.Maths.Scalar.Pow (dx, minkowsky) + global::VelneNix.Maths.Scalar.Pow (dy, minkowsky), invExp);
                        // A new nearest pushes the old nearest into second place; otherwise a
                        // distance between the two replaces only second. A distance equal to first
                        // falls to the second branch.
                        if ((distance < first)) {
                            second = first;
                            first = distance;
                        } else if ((distance < second)) {
                            second = distance;
                        };
                    };
                };
                return (selector.Invoke (first, second));
            }
        }
        /// <summary>
        /// Returns its first argument, which in CellularVectorFunction is the position of the
        /// nearest feature point.
        /// </summary>
        [global::System.Serializable]
        [global::Microsoft.FSharp.Core.CompilationMapping (global::Microsoft.FSharp.Core.SourceConstructFlags.Closure)]
        [global::System.Runtime.InteropServices.StructLayout (global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
        [global::System.Runtime.CompilerServices.SpecialName]
        internal sealed class FirstVectorSelector {
            public FirstVectorSelector () {
            }
            internal global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector arg1,  global::VelneNix.Maths.Vector arg2) {
                return arg1;
            }
        }
        /// <summary>
        /// Makes the same gradient2 call as GradientSampler.
        /// </summary>
        [global::System.Serializable]
        internal class GradientSampler2 : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            internal GradientSampler2 () {
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                return (global::VelneNix.Maths.GradientNoise.gradient2 (p));
            }
        }
        /// <summary>
        /// Runs the same nine-cell search as CellularDistanceFunction, but tracks the positions of
        /// the two nearest feature points alongside their distances. It passes those positions, not
        /// the distances, to selector.
        /// </summary>
        [global::System.Serializable]
        internal class CellularVectorFunction : global::Microsoft.FSharp.Core.FSharpFunc<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> {
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis;
            public global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> selector;
            public float minkowsky;
            public float invExp;
            public float scaling;
            internal CellularVectorFunction (global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> basis,  global::System.Func<global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector, global::VelneNix.Maths.Vector> selector,  float minkowsky,  float invExp,  float scaling) {
                this.basis = basis;
                this.selector = selector;
                this.minkowsky = minkowsky;
                this.invExp = invExp;
                this.scaling = scaling;
            }
            public sealed override global::VelneNix.Maths.Vector Invoke (global::VelneNix.Maths.Vector p) {
                int cellX = ((int)((float)global::System.Math.Floor ((double)p.xValue)));
                int cellY = ((int)((float)global::System.Math.Floor ((double)p.yValue)));
                float second = float.MaxValue;
                float first = float.MaxValue;
                // Zero vectors are placeholders; they are replaced together with first and second,
                // so after the scan they hold real feature points when the distances are finite.
                global::VelneNix.Maths.Vector secondCell = new global::VelneNix.Maths.Vector (0f, 0f);
                global::VelneNix.Maths.Vector firstCell = new global::VelneNix.Maths.Vector (0f, 0f);
                for (int y = (cellY - 1); (y <= (cellY + 1)); y = (y + 1)) {
                    for (int x = (cellX - 1); (x <= (cellX + 1)); x = (x + 1)) {
                        global::VelneNix.Maths.Vector origin = new global::VelneNix.Maths.Vector ((float)x, (float)y);
                        global::VelneNix.Maths.Vector jitter = (basis.Invoke (origin) * scaling);
                        global::VelneNix.Maths.Vector cell = (jitter + origin);
                        global::VelneNix.Maths.Vector half = new global::VelneNix.Maths.Vector (0.5f, 0.5f);
                        cell = (cell + half);
                        global::VelneNix.Maths.Vector diff = (p - cell);
                        float dx = global::VelneNix.Maths.Scalar.Abs (diff.xValue);
                        float dy = global::VelneNix.Maths.Scalar.Abs (diff.yValue);
                        float distance = global::VelneNix.Maths.Scalar.Pow (global::VelneNix.Maths.Scalar.Pow (dx, minkowsky) + global::VelneNix.Maths.Scalar.Pow (dy, minkowsky), invExp);
                        if ((distance < first)) {
                            second = first;
                            first = distance;
                            // secondCell must take firstCell before firstCell is overwritten, in
                            // the same order as the distance shift just above.
                            secondCell = firstCell;
                            firstCell = cell;
                        } else if ((distance < second)) {
                            second = distance;
                            secondCell = cell;
                        };
                    };
                };
                return (selector.Invoke (firstCell, secondCell));
            }
        }
    }
}

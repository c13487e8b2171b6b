/*
 * Builds position-dependent fields as Func<Vector, T> delegates. Each member either turns one
 * function object from Closures.Functions into a delegate through Interop.func2, or joins existing
 * delegates through Interop.combine2 or combine3 with a pair or triple object. Because every
 * result is a plain delegate, the output of one member, such as Noise or Position, can be passed
 * as the basis, transform or operand of another. Overloads chain toward one most general form,
 * which fills in defaults and precomputes constants before building the function object. The class
 * keeps no fields, and each call or property read builds a fresh delegate.
 */
using System;
using Microsoft.FSharp.Core;
using static Closures.Functions;
namespace VelneNix.Maths
{
    [CompilationMapping(SourceConstructFlags.ObjectType), Serializable]
    public class Func2
    {
        public static Func<Vector, T> Constant<T>(T value)
        {
            return Interop.func2<T>(new ConstantFunction<T>(value));
        }

        /// <summary>
        /// Although this is a property, each read constructs a new NormFunction and delegate.
        /// Callers that evaluate it in a loop can read it once and keep the delegate.
        /// </summary>
        public static Func<Vector, float> Distance
        {
            get
            {
                return Interop.func2<float>(new NormFunction());
            }
        }

        public static Func<Vector, float> DistanceSquared
        {
            get
            {
                return Interop.func2<float>(new SquaredNormFunction());
            }
        }

        /// <summary>
        /// The exponent goes to MinkowskyDistanceFunction exactly as given; unlike the Voronoi
        /// members, no reciprocal is precomputed here.
        /// </summary>
        public static Func<Vector, float> MinkowskyDistance(float minkowsky)
        {
            return Interop.func2<float>(new MinkowskyDistanceFunction(minkowsky));
        }

        public static Func<Vector, Vector> Position
        {
            get
            {
                return Interop.func2<Vector>(new IdentityFunction());
            }
        }

        /// <summary>
        /// The two float-valued delegates are joined by combine2, and VectorFromTuple receives
        /// their results as a pair. Add, Multiply, Min and Max below follow the same shape with a
        /// different pair object.
        /// </summary>
        public static Func<Vector, Vector> Vector(Func<Vector, float> a, Func<Vector, float> b)
        {
            return Interop.combine2<float, float, Vector>(a, b, new VectorFromTuple());
        }

        public static Func<Vector, float> Add(Func<Vector, float> a, Func<Vector, float> b)
        {
            return Interop.combine2<float, float, float>(a, b, new AddPair());
        }

        public static Func<Vector, float> Multiply(Func<Vector, float> a, Func<Vector, float> b)
        {
            return Interop.combine2<float, float, float>(a, b, new MultiplyPair());
        }

        /// <summary>
        /// This is the only member that uses combine3, since the value and both bounds are all
        /// position-dependent delegates rather than constants.
        /// </summary>
        public static Func<Vector, float> Clamp(Func<Vector, float> a, Func<Vector, float> min, Func<Vector, float> max)
        {
            return Interop.combine3<float, float, float, float>(a, min, max, new ClampTriple());
        }

        public static Func<Vector, float> Min(Func<Vector, float> a, Func<Vector, float> b)
        {
            return Interop.combine2<float, float, float>(a, b, new MinPair());
        }

        public static Func<Vector, float> Max(Func<Vector, float> a, Func<Vector, float> b)
        {
            return Interop.combine2<float, float, float>(a, b, new MaxPair());
        }

        /// <summary>
        /// This is the general form behind the fixed pair members. The caller's selector is wrapped
        /// in TupleSelectorFunction so that it can go to combine2 in the place where the other
        /// members pass their pair objects.
        /// </summary>
        public static Func<Vector, TResult> Combine<T1, T2, TResult>(Func<Vector, T1> d, Func<Vector, T2> f, Func<T1, T2, TResult> selector)
        {
            return Interop.combine2<T1, T2, TResult>(d, f, new TupleSelectorFunction<T1, T2, TResult>(selector));
        }

        public static Func<Vector, float> Noise
        {
            get
            {
                return Interop.func2<float>(new SampleNoiseFunction());
            }
        }

        /// <summary>
        /// This convenience overload turns the scale into a transform by binding a VectorScaler's
        /// Invoke as a Func&lt;Vector, Vector&gt;, then defers to the transform overload.
        /// </summary>
        public static Func<Vector, float> RepeatingNoise(float scale)
        {
            return RepeatingNoise(new Func<Vector, Vector>(new VectorScaler(scale).Invoke));
        }

        public static Func<Vector, float> RepeatingNoise(Func<Vector, Vector> transform)
        {
            return Interop.func2<float>(new RepeatingSampleFunction(transform));
        }
        
        /// <summary>
        /// Like Distance, each read of this property builds a new GradientSampler and delegate.
        /// </summary>
        public static Func<Vector, Vector> GradientNoise
        {
            get
            {
                return Interop.func2<Vector>(new GradientSampler());
            }
        }

        /// <summary>
        /// This mirrors RepeatingNoise(float), but it binds a VectorMultiplier rather than a
        /// VectorScaler before deferring to the transform overload.
        /// </summary>
        public static Func<Vector, Vector> RepeatingGradientNoise(float scale)
        {
            return RepeatingGradientNoise(new Func<Vector, Vector>(new VectorMultiplier(scale).Invoke));
        }

        public static Func<Vector, Vector> RepeatingGradientNoise(Func<Vector, Vector> transform)
        {
            return Interop.func2<Vector>(new RepeatGradientFunction(transform));
        }

        public static Func<Vector, float> Spiral(float radiusRate)
        {
            return Interop.func2<float>(new RadialRingFunction(radiusRate));
        }

        /// <summary>
        /// Musgrave.getExponents runs once, when the delegate is built, so every later evaluation
        /// shares the same exponent array instead of recomputing it per sample. Lacunarity is
        /// forwarded alongside the array.
        /// </summary>
        public static Func<Vector, float> Fbm(Func<Vector, float> basis, float octaves, float lacunarity, float h)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<float>(new FractalSumFunction(basis, lacunarity, exponents));
        }

        /// <summary>
        /// The setup matches Fbm, but the basis returns Vector, so a vector-valued sum object is
        /// built.
        /// </summary>
        public static Func<Vector, Vector> Fbm2(Func<Vector, Vector> basis, float octaves, float lacunarity, float h)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<Vector>(new FractalVectorSumFunction(basis, lacunarity, exponents));
        }

       
        /// <summary>
        /// Multifractal, HeteroTerrain, HybridMultifractal and RidgedMultifractal share this
        /// exponent prologue. They differ only in the function object they build and in the extra
        /// offset, plus gain for the ridged form, that they forward.
        /// </summary>
        public static Func<Vector, float> Multifractal(Func<Vector, float> basis, float octaves, float lacunarity, float h, float offset)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<float>(new MultifractalFunction(basis, lacunarity, offset, exponents));
        }

        public static Func<Vector, float> HeteroTerrain(Func<Vector, float> basis, float octaves, float lacunarity, float h, float offset)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<float>(new HybridMultifractalFunction(basis, lacunarity, offset, exponents));
        }

        public static Func<Vector, float> HybridMultifractal(Func<Vector, float> basis, float octaves, float lacunarity, float h, float offset)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<float>(new WeightedFractalFunction(basis, lacunarity, offset, exponents));
        }

        public static Func<Vector, float> RidgedMultifractal(Func<Vector, float> basis, float octaves, float lacunarity, float h, float offset, float gain)
        {
            float[] exponents = Musgrave.getExponents(octaves, lacunarity, h);
            return Interop.func2<float>(new RidgedFractalFunction(basis, lacunarity, offset, gain, exponents));
        }

        /// <summary>
        /// The method is generic in T, so the same wrapper serves float and Vector bases;
        /// vectorNoise and distortion are passed through unchanged.
        /// </summary>
        public static Func<Vector, T> VariableLacunarity<T>(Func<Vector, T> basis, Func<Vector, Vector> vectorNoise, float distortion)
        {
            return Interop.func2<T>(new DomainWarpFunction<T>(basis, vectorNoise, distortion));
        }

        /// <summary>
        /// This overload defaults the selector to a FirstFloatSelector, and the next overload
        /// defaults the basis. All three Voronoi overloads therefore end in the one that builds
        /// CellularDistanceFunction.
        /// </summary>
        public static Func<Vector, float> Voronoi(float minkowsky, float uniformity)
        {
            return Voronoi(new Func<float, float, float>(new FirstFloatSelector().Invoke), minkowsky, uniformity);
        }
        public static Func<Vector, float> Voronoi(Func<float, float, float> selector, float minkowsky, float uniformity)
        {
            return Voronoi(Interop.func2<Vector>(new VectorGradientSampler()), selector, minkowsky, uniformity);
        }
        public static Func<Vector, float> Voronoi(Func<Vector, Vector> basis, Func<float, float, float> selector, float minkowsky, float uniformity)
        {
            // Both constants are computed once per delegate rather than per sample. For example,
            // minkowsky 2 gives one_div_k 0.5, and uniformity 1 gives u_div_4 0.25. A minkowsky of
            // 0 yields float infinity here, not an exception.
            float one_div_k = 1f / minkowsky;
            float u_div_4 = uniformity * 0.25f;
            return Interop.func2<float>(new CellularDistanceFunction(basis, selector, minkowsky, one_div_k, u_div_4));
        }

        /// <summary>
        /// This mirrors the Voronoi chain with vector results, using FirstVectorSelector and a
        /// GradientSampler2 basis as the defaults.
        /// </summary>
        public static Func<Vector, Vector> VoronoiCell(float minkowsky, float uniformity)
        {
            return VoronoiCell(new Func<Vector, Vector, Vector>(new FirstVectorSelector().Invoke), minkowsky, uniformity);
        }
        public static Func<Vector, Vector> VoronoiCell(Func<Vector, Vector, Vector> selector, float minkowsky, float uniformity)
        {
            return VoronoiCell(Interop.func2<Vector>(new GradientSampler2()), selector, minkowsky, uniformity);
        }
        public static Func<Vector, Vector> VoronoiCell(Func<Vector, Vector> basis, Func<Vector, Vector, Vector> selector, float minkowsky, float uniformity)
        {
            // The precomputation is the same as in Voronoi, so minkowsky 4 gives one_div_k 0.25
            // and uniformity 2 gives u_div_4 0.5.
            float one_div_k = 1f / minkowsky;
            float u_div_4 = uniformity * 0.25f;
            return Interop.func2<Vector>(new CellularVectorFunction(basis, selector, minkowsky, one_div_k, u_div_4));
        }
    }
}

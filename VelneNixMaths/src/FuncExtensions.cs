/*
 * Builds functions over 2D points by wrapping delegates in new lambdas, so nothing is computed
 * until the final delegate is called, and each call runs the whole chain again. Coordinate
 * operations such as Scale, Rotate, Translate and Transform change the input point before it
 * reaches the wrapped function. Value operations go through Select or SelectAll and change the
 * output afterwards. Noise generators forward to Func2 with default parameters filled in. Methods
 * are grouped by output type: float, Vector and Rgba.
 */
using System;

namespace VelneNix.Maths
{
    public static class FuncExtensions
    {
        #region Function operations

        /// <summary>
        /// Composes output-side: basis is evaluated at the point and its result is passed to map,
        /// so for example Pow, Add and Clamp are built on this.
        /// </summary>
        public static Func<Vector, T> Select<TIn, T>(this Func<Vector, TIn> basis, Func<TIn, T> map)
        {
            return point => map(basis(point));
        }

        /// <summary>
        /// Like the single-argument Select, but map also receives the original point, so the
        /// remapping can vary by position.
        /// </summary>
        public static Func<Vector, T> Select<TIn, T>(this Func<Vector, TIn> basis, Func<TIn, Vector, T> map)
        {
            return point => map(basis(point), point);
        }

        /// <summary>
        /// Multiplies the input point, so features shrink on screen: with scaling 2, the value
        /// basis had at (2,0) now appears at (1,0).
        /// </summary>
        public static Func<Vector, T> Scale<T>(this Func<Vector, T> basis, float scaling)
        {
            return point => basis(point * scaling);
        }

        /// <summary>
        /// Packs the two factors into a Vector and defers to the Vector overload, so each axis can
        /// be scaled independently.
        /// </summary>
        public static Func<Vector, T> Scale<T>(this Func<Vector, T> basis, float xScaling, float yScaling)
        {
            return basis.Scale(new Vector(xScaling, yScaling));
        }

        public static Func<Vector, T> Scale<T>(this Func<Vector, T> basis, Vector scaling)
        {
            return point => basis(Vector.Multiply(point, scaling));
        }

        /// <summary>
        /// The factor comes from the same point it scales, so the stretch varies across the plane
        /// instead of being uniform.
        /// </summary>
        public static Func<Vector, T> Scale<T>(this Func<Vector, T> basis, Func<Vector, float> scaling)
        {
            return point => basis(point * scaling(point));
        }

        public static Func<Vector, T> Scale<T>(this Func<Vector, T> basis, Func<Vector, Vector> scaling)
        {
            return point => basis(Vector.Multiply(point, scaling(point)));
        }

        /// <summary>
        /// Goes through a rotation matrix and Transform, whereas the Vector overload below calls
        /// Vector.Rotate directly on the point.
        /// </summary>
        public static Func<Vector, T> Rotate<T>(this Func<Vector, T> basis, float degrees)
        {
            return basis.Transform(Matrix.Rotation(degrees));
        }

        public static Func<Vector, T> Rotate<T>(this Func<Vector, T> basis, Vector rotation)
        {
            return point => basis(Vector.Rotate(point, rotation));
        }

        public static Func<Vector, T> Translate<T>(this Func<Vector, T> basis, float x, float y)
        {
            return basis.Translate(new Vector(x, y));
        }

        /// <summary>
        /// Adds the offset before sampling, which moves features the opposite way: with translation
        /// (1,0) the value basis had at (1,0) appears at the origin.
        /// </summary>
        public static Func<Vector, T> Translate<T>(this Func<Vector, T> basis, Vector translation)
        {
            return point => basis(point + translation);
        }

        /// <summary>
        /// The offset is computed from the point itself, which gives a position-dependent
        /// displacement (domain warping) rather than a rigid shift.
        /// </summary>
        public static Func<Vector, T> Translate<T>(this Func<Vector, T> basis, Func<Vector, Vector> translation)
        {
            return point => basis(point + translation(point));
        }
        
        public static Func<Vector, T> Transform<T>(this Func<Vector, T> basis, Matrix matrix)
        {
            // Maps the point through the matrix with MultiplyPoint before sampling, so the matrix
            // acts on input coordinates, not on the output value.
            return point => basis(matrix.MultiplyPoint(point));
        }

        public static Func<Vector, T> Transform<T>(this Func<Vector, T> basis, Func<Vector, Vector> map)
        {
            return point => basis(map(point));
        }

        #endregion

        #region Float functions

        #region Generation

        /// <summary>
        /// Each generator in this region only wraps its Func2 counterpart, adding the basis as the
        /// receiver and supplying defaults; the float octaves parameter is forwarded unchanged.
        /// </summary>
        public static Func<Vector, float> Fbm(
            this Func<Vector, float> basis, 
            float octaves = 2, float lacunarity = 2, float h = 1)
        {
            return Func2.Fbm(basis, octaves, lacunarity, h);
        }

        public static Func<Vector, float> Multifractal(
            this Func<Vector, float> basis, 
            float octaves = 1, float lacunarity = 2, float h = 1, float offset = 0)
        {
            return Func2.Multifractal(basis, octaves, lacunarity, h, offset);
        }

        public static Func<Vector, float> HeteroTerrain(
            this Func<Vector, float> basis, 
            float octaves = 1, float lacunarity = 2, float h = 1, float offset = 0)
        {
            return Func2.HeteroTerrain(basis, octaves, lacunarity, h, offset);
        }

        /// <summary>
        /// Unlike the neighbouring generators, the defaults here are h 0.25 and offset 0.7 rather
        /// than 1 and 0.
        /// </summary>
        public static Func<Vector, float> HybridMultifractal(
            this Func<Vector, float> basis, 
            float octaves = 1, float lacunarity = 2, 
            float h = 0.25f, float offset = 0.7f)
        {
            return Func2.HybridMultifractal(basis, octaves, lacunarity, h, offset);
        }

        public static Func<Vector, float> RidgedMultifractal(
            this Func<Vector, float> basis, 
            float octaves = 1, float lacunarity = 2, 
            float h = 1, float offset = 1, float gain = 2)
        {
            return Func2.RidgedMultifractal(basis, octaves, lacunarity, h, offset, gain);
        }

        public static Func<Vector, float> VariableLacunarity(
            this Func<Vector, float> basis, float distortion)
        {
            // Uses Func2.GradientNoise as the vector noise source when the caller supplies only a
            // distortion amount.
            return basis.VariableLacunarity(Func2.GradientNoise, distortion);
        }

        public static Func<Vector, float> VariableLacunarity(
            this Func<Vector, float> basis, Func<Vector, Vector> getVectorNoise,
            float distortion)
        {
            return Func2.VariableLacunarity(basis, getVectorNoise, distortion);
        }

        public static Func<Vector, float> Voronoi(
            this Func<Vector, Vector> basis,
            float minkowskyExponent = 2f, float uniformity = 0.5f)
        {
            // The default distance operation (a, b) => a keeps only its first argument and
            // discards the second.
            return basis.Voronoi((a, b) => a, minkowskyExponent, uniformity);
        }

        public static Func<Vector, float> Voronoi(
            this Func<Vector, Vector> basis,
            Func<float, float, float> distanceOperation,
            float minkowskyExponent = 2f, float uniformity = 0.5f)
        {
            return Func2.Voronoi(basis, distanceOperation, minkowskyExponent, uniformity);
        }

        #endregion

        #region Transform

        public static Func<Vector, float> Pow(this Func<Vector, float> basis, float exponent)
        {
            // Applied after basis, so negative outputs reach Scalar.Pow as they are; the result
            // for them depends on that method.
            return basis.Select((float s) => Scalar.Pow(s, exponent));
        }

        public static Func<Vector, float> Sqrt(this Func<Vector, float> basis)
        {
            return basis.Select((float s) => Scalar.Sqrt(s));
        }

        public static Func<Vector, float> Multiply(this Func<Vector, float> basis, float c)
        {
            return basis.Select(s => s * c);
        }

        /// <summary>
        /// Both delegates are evaluated at the same point on every call, which also holds for the
        /// function overloads of Add, Lerp and Clamp below.
        /// </summary>
        public static Func<Vector, float> Multiply(this Func<Vector, float> basis, Func<Vector, float> other)
        {
            return point => basis(point) * other(point);
        }

        public static Func<Vector, float> Add(this Func<Vector, float> basis, float c)
        {
            return basis.Select(s => s + c);
        }

        public static Func<Vector, float> Add(this Func<Vector, float> basis, Func<Vector, float> other)
        {
            return point => basis(point) + other(point);
        }

        public static Func<Vector, float> Abs(this Func<Vector, float> basis)
        {
            return basis.Select((float s) => Scalar.Abs(s));
        }

        /// <summary>
        /// Rescales the range -1..1 to 0..1: -1 becomes 0, 0 becomes 0.5 and 1 becomes 1.
        /// </summary>
        public static Func<Vector, float> To01(this Func<Vector, float> basis)
        {
            return basis.Select((float s) => s * 0.5f + 0.5f);
        }

        public static Func<Vector, float> Lerp(
            this Func<Vector, float> basis, float from, float to)
        {
            // The basis output is the interpolation parameter, not a value being remapped, so s =
            // 0.25 with from 10 and to 20 gives Scalar.Lerp(10, 20, 0.25).
            return basis.Select(s => Scalar.Lerp(from, to, s));
        }

        public static Func<Vector, float> Lerp(
            this Func<Vector, float> basis, 
            Func<Vector, float> from, Func<Vector, float> to)
        {
            // Here from and to vary by position as well, and basis still supplies the
            // interpolation parameter.
            return point => Scalar.Lerp(from(point), to(point), basis(point));
        }

        public static Func<Vector, float> InverseLerp(
            this Func<Vector, float> basis, float from, float to)
        {
            // Reverse of Lerp: the basis output is converted to a position between from and to via
            // Scalar.InverseLerp.
            return basis.Select(s => Scalar.InverseLerp(from, to, s));
        }

        public static Func<Vector, float> Threshold(
            this Func<Vector, float> basis, float level)
        {
            // The threshold delegate is built once here and captured, so Func1.Threshold is not
            // called again on every evaluation.
            var threshold = Func1.Threshold(level);
            return basis.Select(s => threshold(s));
        }

        public static Func<Vector, float> Threshold(
            this Func<Vector, float> basis, float min, float max)
        {
            return basis.Select(Func1.Threshold(min, max));
        }

        public static Func<Vector, float> Clamp01(this Func<Vector, float> basis)
        {
            return basis.Clamp(0, 1);
        }

        /// <summary>
        /// With no bounds given, the range defaults to -1..1, the signed range that To01 expects as
        /// input; Clamp01 uses 0..1.
        /// </summary>
        public static Func<Vector, float> Clamp(this Func<Vector, float> basis)
        {
            return basis.Clamp(-1, 1);
        }

        public static Func<Vector, float> Clamp(
            this Func<Vector, float> basis, float min, float max)
        {
            return basis.Select(Func1.Clamp(min, max));
        }

        public static Func<Vector, float> Clamp(
            this Func<Vector, float> basis, Func<Vector, float> min, Func<Vector, float> max)
        {
            return point => Scalar.Clamp(basis(point), min(point), max(point));
        }

        public static Func<Vector, float> Invert01(this Func<Vector, float> basis)
        {
            // Mirrors the value about 0.5, so 0.2 becomes 0.8.
            return basis.Select(s => 1 - s);
        }
        #endregion

        #endregion

        #region Vector2 functions

        #region Transforms
        public static Func<Vector, Vector> SelectAll(this Func<Vector, Vector> basis, Func<float, float> map)
        {
            // Passes the same map for both axes.
            return basis.SelectAll(map, map);
        }

        public static Func<Vector, Vector> SelectAll(
            this Func<Vector, Vector> basis, 
            Func<float, float> mapX, Func<float, float> mapY)
        {
            // Calls basis once per point and maps X and Y independently from that single result.
            return point => 
            {
                var v = basis(point);
                return new Vector(mapX(v.X), mapY(v.Y));
            };
        }
        #endregion

        #region Generation

        public static Func<Vector, Vector> Fbm2(
            this Func<Vector, Vector> basis, 
            float octaves = 2, float lacunarity = 2, float h = 1)
        {
            return Func2.Fbm2(basis, octaves, lacunarity, h);
        }
        #endregion

        #region Transform

        public static Func<Vector, Vector> Threshold(
            this Func<Vector, Vector> basis, Vector level)
        {
            // Thresholds each component against its own level, so X and Y can use different
            // cut-offs.
            return basis.SelectAll(
                Func1.Threshold(level.X), Func1.Threshold(level.Y));
        }

        public static Func<Vector, Vector> Threshold(
            this Func<Vector, Vector> basis, Vector min, Vector max)
        {
            return basis.SelectAll(
                Func1.Threshold(min.X, max.X), Func1.Threshold(min.Y, max.Y));
        }

        public static Func<Vector, Vector> To01(this Func<Vector, Vector> basis)
        {
            // Same rescale as the float To01, applied to X and Y separately.
            return basis.SelectAll((float s) => s * 0.5f + 0.5f);
        }

        public static Func<Vector, Vector> Clamp01(this Func<Vector, Vector> basis)
        {
            return basis.Clamp(0, 1);
        }

        public static Func<Vector, Vector> Clamp(this Func<Vector, Vector> basis)
        {
            return basis.Clamp(-1, 1);
        }

        public static Func<Vector, Vector> Clamp(
            this Func<Vector, Vector> basis, float min, float max)
        {
            // The same scalar bounds apply to both components; the vector Clamp and Clamp01
            // overloads forward here.
            return basis.SelectAll(Func1.Clamp(min, max));
        }

        public static Func<Vector, Vector> Invert01(this Func<Vector, Vector> basis)
        {
            return basis.SelectAll(s => 1 - s);
        }

        public static Func<Vector, Vector> Multiply(this Func<Vector, Vector> basis, float c)
        {
            // Uses Select rather than SelectAll because it scales the vector with Vector's own
            // float multiplication.
            return basis.Select(s => s * c);
        }

        public static Func<Vector, Vector> Add(this Func<Vector, Vector> basis, float x, float y)
        {
            // Packs x and y into a Vector and defers to the Vector overload, which adds it to
            // every output.
            return basis.Add(new Vector(x, y));
        }

        public static Func<Vector, Vector> Add(this Func<Vector, Vector> basis, Vector c)
        {
            return basis.Select(s => s + c);
        }
        #endregion

        #endregion

        #region Voronoi Vector2 functions
        public static Func<Vector, Vector> VoronoiCell(
            this Func<Vector, Vector> basis,
            float minkowskyExponent = 2f, float uniformity = 0.5f)
        {
            // The default selector (a, b) => a returns its first argument and ignores the second.
            return basis.VoronoiCell((a,b) => a, minkowskyExponent, uniformity);
        }

        public static Func<Vector, Vector> VoronoiCell(
            this Func<Vector, Vector> basis,
            Func<Vector, Vector, Vector> pointSelector,
            float minkowskyExponent = 2f, float uniformity = 0.5f)
        {
            return Func2.VoronoiCell(basis, pointSelector, minkowskyExponent, uniformity);
        }
        #endregion

        #region Rgba functions

        #region Transform
        public static Func<Vector, Rgba> ToLuminanceRgba(this Func<Vector, float> basis)
        {
            // Copies the scalar into R, G and B and fixes alpha at 1, producing a grey colour.
            return basis.Select(s => new Rgba(s, s, s, 1));
        }

        public static Func<Vector, Rgba> Add(
            this Func<Vector, Rgba> basis, Func<Vector, Rgba> other)
        {
            return point =>
            {
                // Both colour functions are sampled at the same point and combined with Rgba's
                // addition operator.
                return basis(point) + other(point);
            };
        }

        public static Func<Vector, Rgba> Clamp01(this Func<Vector, Rgba> basis)
        {
            // Evaluates the colour and returns its Clamped property instead of the colour itself.
            return point => basis(point).Clamped;
        }

        #endregion
        #endregion
    }
}

/*
 * Holds a two-dimensional float vector with componentwise arithmetic, dot and perpendicular
 * products, angle conversion, rotation by another vector, and a spherical interpolation limited to
 * a maximum angle. Comparison and equality follow the same pattern as Rgba: lexicographic X then
 * Y, with a comparer consulted only on NaN. NaN counts as equal to itself in Equals(Vector) but
 * not in Equals(object, IEqualityComparer). Every operation returns a new Vector.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace VelneNix.Maths
{
    [Serializable]
    public struct Vector : IEquatable<Vector>, IStructuralEquatable, IComparable<Vector>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Stored as given, with no rule on length or finiteness.
        /// </summary>
        internal float xValue;
        internal float yValue;

        public float X {
            get {
                return xValue;
            }
        }

        public float Y {
            get {
                return yValue;
            }
        }

        /// <summary>
        /// Settles non-NaN pairs with &lt;, &gt; and ==. Only a NaN on either side reaches the F#
        /// generic comparison with comp.
        /// </summary>
        private static int CompareComponent(IComparer comp, float left, float right)
        {
            if (left < right)
            {
                return -1;
            }
            if (left > right)
            {
                return 1;
            }
            if (left == right)
            {
                return 0;
            }
            return LanguagePrimitives.HashCompare.GenericComparisonWithComparerIntrinsic<float>(comp, left, right);
        }

        /// <summary>
        /// Two NaNs count as the same here, unlike ==, so Equals(Vector) holds for a NaN-bearing
        /// value compared with itself.
        /// </summary>
        private static bool SameComponent(float left, float right)
        {
            if (float.IsNaN(left) && float.IsNaN(right))
            {
                return true;
            }
            return left == right;
        }

        /// <summary>
        /// X decides unless tied, so (1, 5) against (2, 0) returns -1 without looking at Y.
        /// </summary>
        public int CompareTo(VelneNix.Maths.Vector obj)
        {
            int m = CompareComponent(LanguagePrimitives.GenericComparer, this.X, obj.X);
            if (m < 0)
            {
                return m;
            }
            if (0 < m)
            {
                return m;
            }
            return CompareComponent(LanguagePrimitives.GenericComparer, this.Y, obj.Y);
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws for null or for a non-Vector argument.
            return CompareTo((VelneNix.Maths.Vector)obj);
        }

        public int CompareTo(object obj, IComparer comp)
        {
            VelneNix.Maths.Vector other = (VelneNix.Maths.Vector)obj;
            int m = CompareComponent(comp, this.X, other.X);
            if (m < 0)
            {
                return m;
            }
            if (0 < m)
            {
                return m;
            }
            return CompareComponent(comp, this.Y, other.Y);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Folds Y first, then X, using the same shift-and-add step as Rgba.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, Y) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, X) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null or other types. comp is unused, and == makes NaN components
            // unequal.
            if (!(obj is VelneNix.Maths.Vector))
            {
                return false;
            }
            VelneNix.Maths.Vector other = (VelneNix.Maths.Vector)obj;
            bool result;
            result = (this.X == other.X && this.Y == other.Y);
            return result;
        }

        public Vector(float x, float y)
        {
            this.xValue = x;
            this.yValue = y;
        }

        /// <summary>
        /// Item1 becomes X and Item2 becomes Y; a null tuple throws when Item1 is read.
        /// </summary>
        public Vector(Tuple<float, float> _arg1)
        {
            this.xValue = _arg1.Item1;
            this.yValue = _arg1.Item2;
        }

        public float Magnitude {
            get {
                // For (3, 4), MagnitudeSquared is 25, so this returns 5.
                return (float)Math.Sqrt((double)this.MagnitudeSquared);
            }
        }

        public float MagnitudeSquared {
            get {
                return Vector.Dot(this, this);
            }
        }

        public VelneNix.Maths.Vector Normalized {
            get {
                VelneNix.Maths.Vector vector = this;
                // Scales by the reciprocal of the length, so (3, 4) gets factor 0.2 and becomes
                // (0.6, 0.8). For the zero vector the factor is infinite and both components come
                // out NaN.
                return vector * (1f / (float)Math.Sqrt((double)Vector.Dot(this, this)));
            }
        }

        public VelneNix.Maths.Vector Perpendicular {
            get {
                // (x, y) becomes (-y, x), so Right (1, 0) becomes Forward (0, 1).
                return new VelneNix.Maths.Vector(-this.Y, this.X);
            }
        }

        public float Radians {
            get {
                // Atan2 returns a value in -π..π: Right gives 0, Forward gives π/2 and Left gives
                // π.
                return (float)Math.Atan2((double)this.Y, (double)this.X);
            }
        }

        public float Degrees {
            get {
                return Scalar.Rad2Deg * this.Radians;
            }
        }

        public VelneNix.Maths.Vector Truncate(float magnitude)
        {
            // Compares squared lengths, so the square root is taken only when the vector is
            // shortened. (6, 8) truncated to 5 becomes (3, 4); shorter vectors are returned
            // unchanged.
            return Vector.Dot(this, this) > magnitude * magnitude ? this.Normalized * magnitude : this;
        }

        public bool EqualsWithin(VelneNix.Maths.Vector other, float margin)
        {
            // Tests each axis separately with a strict <, so the region is a square, not a circle,
            // and a margin of 0 never matches.
            return Math.Abs(this.X - other.X) < margin ? Math.Abs(this.Y - other.Y) < margin : false;
        }

        internal float MinkowskyDistance(float minkowsky)
        {
            return Scalar.Pow(Scalar.Pow(Scalar.Abs(this.X), minkowsky) + Scalar.Pow(Scalar.Abs(this.Y), minkowsky), 1f / minkowsky);
        }

        public override string ToString()
        {
            // Formats with six decimals, so (3, 4) prints X 3.000000 Y 4.000000.
            FSharpFunc<float, FSharpFunc<float, string>> formatter = PrintfModule.PrintFormatToStringThen<FSharpFunc<float, FSharpFunc<float, string>>>(new PrintfFormat<FSharpFunc<float, FSharpFunc<float, string>>, Unit, string, string, Tuple<float, float>>("X %f Y %f"));
            return FSharpFunc<float, float>.InvokeFast<string>(new Closures.CurryClosures.CurriedStringClosure2(formatter), this.X, this.Y);
        }

        public static VelneNix.Maths.Vector Zero {
            get {
                return new VelneNix.Maths.Vector(0f, 0f);
            }
        }

        public static VelneNix.Maths.Vector One {
            get {
                return new VelneNix.Maths.Vector(1f, 1f);
            }
        }

        public static VelneNix.Maths.Vector Half {
            get {
                return new VelneNix.Maths.Vector(0.5f, 0.5f);
            }
        }

        public static VelneNix.Maths.Vector Forward {
            get {
                return new VelneNix.Maths.Vector(0f, 1f);
            }
        }

        public static VelneNix.Maths.Vector Back {
            get {
                return new VelneNix.Maths.Vector(0f, -1f);
            }
        }

        public static VelneNix.Maths.Vector Left {
            get {
                return new VelneNix.Maths.Vector(-1f, 0f);
            }
        }

        public static VelneNix.Maths.Vector Right {
            get {
                return new VelneNix.Maths.Vector(1f, 0f);
            }
        }

        public static float Dot(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static float Perp(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            // Gives the z part of a 3D cross product. With X right and Y up, it is positive when b
            // turns counterclockwise from a (Perp(Right, Forward) = 1) and 0 for parallel vectors.
            return a.X * b.Y - a.Y * b.X;
        }

        public static VelneNix.Maths.Vector Multiply(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            return new VelneNix.Maths.Vector(a.X * b.X, a.Y * b.Y);
        }

        public static VelneNix.Maths.Vector Divide(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            // Float division: a zero component in b yields infinity or NaN rather than an
            // exception.
            return new VelneNix.Maths.Vector(a.X / b.X, a.Y / b.Y);
        }

        public static VelneNix.Maths.Vector Lerp(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b, float t)
        {
            // t is not clamped; 0 gives a and 1 gives b.
            float weight = 1f - t;
            VelneNix.Maths.Vector scaledA = a * weight;
            VelneNix.Maths.Vector scaledB = b * t;
            return scaledA + scaledB;
        }

        public static VelneNix.Maths.Vector Rotate(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            // Multiplies a and b as complex numbers, which adds b's angle to a's and scales the
            // result by b's length. Rotate(Right, Forward) gives Forward.
            return new VelneNix.Maths.Vector(a.X * b.X - a.Y * b.Y, a.X * b.Y + a.Y * b.X);
        }

        public static VelneNix.Maths.Vector InverseRotate(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            // Multiplies by b's conjugate, turning a back by b's angle. For a unit b it undoes
            // Rotate; InverseRotate(Forward, Forward) gives Right.
            return new VelneNix.Maths.Vector(a.X * b.X + a.Y * b.Y, a.Y * b.X - a.X * b.Y);
        }

        public static VelneNix.Maths.Vector FromRadians(float angle)
        {
            // Produces a unit vector: 0 gives Right and π/2 gives Forward, up to float rounding.
            return new VelneNix.Maths.Vector((float)Math.Cos((double)angle), (float)Math.Sin((double)angle));
        }

        public static VelneNix.Maths.Vector FromDegrees(float angle)
        {
            return Vector.FromRadians(Scalar.Deg2Rad * angle);
        }

        public static VelneNix.Maths.Vector All(float c)
        {
            return new VelneNix.Maths.Vector(c, c);
        }

        public static VelneNix.Maths.Vector SlerpClamped(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b, float maxRadians)
        {
            // Turns a toward b by at most maxRadians. Both vectors are normalized, the angle
            // between them is found, and the two unit vectors are blended with sine weights at the
            // clamped fraction. A zero-length input divides by zero and gives NaN.
            float magnitudeA = (float)Math.Sqrt((double)Vector.Dot(a, a));
            float magnitudeB = (float)Math.Sqrt((double)Vector.Dot(b, b));
            VelneNix.Maths.Vector unitA = a / magnitudeA;
            VelneNix.Maths.Vector unitB = b / magnitudeB;
            // Acos gives 0..π. Rounding can push the dot of two unit vectors just past 1, where
            // Acos returns NaN, so the dot is clamped to -1..1 first.
            float angle = (float)Math.Acos((double)Scalar.Clamp(Vector.Dot(unitA, unitB), -1f, 1f));
            VelneNix.Maths.Vector direction;
            // Acos never returns less than 0, so this is true only for same-direction inputs,
            // where sin(angle) is 0 and the step below would divide by zero.
            if (Math.Abs(angle) <= 0f)
            {
                direction = unitA;
            }
            else
            {
                // Example: with a = Right, b = Forward and maxRadians = π/4, angle is π/2,
                // fraction 0.5 and inverseSin 1. Each weight is sin(π/4) ≈ 0.707, so direction is
                // (0.707, 0.707). When maxRadians is at least the angle, fraction is 1 and the
                // direction is unitB.
                float clampedAngle = maxRadians < angle ? maxRadians : angle;
                float fraction = clampedAngle / angle;
                float inverseSin = 1f / (float)Math.Sin((double)angle);
                float fromAngle = (1f - fraction) * angle;
                VelneNix.Maths.Vector fromA = unitA * ((float)Math.Sin((double)fromAngle) * inverseSin);
                float towardAngle = fraction * angle;
                VelneNix.Maths.Vector towardB = unitB * ((float)Math.Sin((double)towardAngle) * inverseSin);
                direction = fromA + towardB;
            }
            // The result's length is the product of the two input lengths, so lengths 2 and 3 give
            // 6.
            return direction * (magnitudeA * magnitudeB);
        }

        public static VelneNix.Maths.Vector operator -(VelneNix.Maths.Vector v)
        {
            return new VelneNix.Maths.Vector(-v.X, -v.Y);
        }

        public static VelneNix.Maths.Vector operator +(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            return new VelneNix.Maths.Vector(a.X + b.X, a.Y + b.Y);
        }

        public static VelneNix.Maths.Vector operator -(VelneNix.Maths.Vector a, VelneNix.Maths.Vector b)
        {
            return new VelneNix.Maths.Vector(a.X - b.X, a.Y - b.Y);
        }

        public static VelneNix.Maths.Vector operator *(VelneNix.Maths.Vector a, float c)
        {
            return new VelneNix.Maths.Vector(a.X * c, a.Y * c);
        }

        public static VelneNix.Maths.Vector operator /(VelneNix.Maths.Vector a, float c)
        {
            // Float division by 0 gives infinite or NaN components, not an exception.
            return new VelneNix.Maths.Vector(a.X / c, a.Y / c);
        }

        public bool Equals(VelneNix.Maths.Vector obj)
        {
            if (!SameComponent(this.X, obj.X))
            {
                return false;
            }
            return SameComponent(this.Y, obj.Y);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or a boxed value of another type; otherwise the NaN-tolerant
            // Equals(Vector) decides.
            return obj is VelneNix.Maths.Vector && this.Equals((VelneNix.Maths.Vector)obj);
        }
    }
}

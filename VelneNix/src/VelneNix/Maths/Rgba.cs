/*
 * Holds a color as four floats with value semantics: componentwise arithmetic, interpolation,
 * unpacking from a 32-bit integer and preset colors, each returning a new Rgba. Ordering is
 * lexicographic over R, G, B, A, and a comparer is consulted only when a NaN defeats the plain
 * comparisons. The equality paths differ on NaN: Equals(Rgba) and Equals(object) count NaN equal
 * to NaN, while Equals(object, IEqualityComparer) uses == and does not. The constructor and
 * operators never limit the range of a component.
 */
using Microsoft.FSharp.Core;
using System;
using System.Collections;

namespace VelneNix.Maths
{
    [Serializable]
    public struct Rgba : IEquatable<Rgba>, IStructuralEquatable, IComparable<Rgba>, IComparable, IStructuralComparable
    {
        /// <summary>
        /// Components are stored exactly as given. FromUInt32 yields values in 0..1, but the
        /// operators and Lerp can produce values outside that range.
        /// </summary>
        internal float redValue;
        internal float greenValue;
        internal float blueValue;
        internal float alphaValue;

        public float R {
            get {
                return redValue;
            }
        }

        public float G {
            get {
                return greenValue;
            }
        }

        public float B {
            get {
                return blueValue;
            }
        }

        public float A {
            get {
                return alphaValue;
            }
        }

        /// <summary>
        /// The &lt;, &gt; and == tests settle every pair without NaN, returning -1, 1 or 0. Only
        /// when either side is NaN do all three fail, and then the F# generic comparison with comp
        /// decides.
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
        /// Unlike ==, two NaNs count as the same here, so Equals(Rgba) holds for a value compared
        /// with itself even when a component is NaN. 0 and -0 also match through ==.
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
        /// Compares R first and moves to the next component only on a tie. For example, (0.2, 0.9,
        /// 0, 1) against (0.3, 0, 0, 1) returns -1 from R alone.
        /// </summary>
        public int CompareTo(VelneNix.Maths.Rgba obj)
        {
            int m = CompareComponent(LanguagePrimitives.GenericComparer, this.R, obj.R);
            if (m < 0)
            {
                return m;
            }
            if (0 < m)
            {
                return m;
            }
            int m2 = CompareComponent(LanguagePrimitives.GenericComparer, this.G, obj.G);
            if (m2 < 0)
            {
                return m2;
            }
            if (0 < m2)
            {
                return m2;
            }
            int m3 = CompareComponent(LanguagePrimitives.GenericComparer, this.B, obj.B);
            if (m3 < 0)
            {
                return m3;
            }
            if (0 < m3)
            {
                return m3;
            }
            return CompareComponent(LanguagePrimitives.GenericComparer, this.A, obj.A);
        }

        public int CompareTo(object obj)
        {
            // Unboxing throws InvalidCastException for a non-Rgba argument and
            // NullReferenceException for null.
            return CompareTo((VelneNix.Maths.Rgba)obj);
        }

        /// <summary>
        /// Uses the same order as CompareTo(Rgba), but comp replaces the generic comparer in the
        /// NaN fallback.
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            VelneNix.Maths.Rgba other = (VelneNix.Maths.Rgba)obj;
            int m = CompareComponent(comp, this.R, other.R);
            if (m < 0)
            {
                return m;
            }
            if (0 < m)
            {
                return m;
            }
            int m2 = CompareComponent(comp, this.G, other.G);
            if (m2 < 0)
            {
                return m2;
            }
            if (0 < m2)
            {
                return m2;
            }
            int m3 = CompareComponent(comp, this.B, other.B);
            if (m3 < 0)
            {
                return m3;
            }
            if (0 < m3)
            {
                return m3;
            }
            return CompareComponent(comp, this.A, other.A);
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            // Combines the components in A, B, G, R order. Each step adds the constant, the
            // component's hash and the previous hash shifted left 6 and right 2. Because hash
            // starts at 0, the first step yields -1640531527 plus the hash of A.
            int hash = 0;
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, A) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, B) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, G) + ((hash << 6) + (hash >> 2)));
            hash = -1640531527 + (LanguagePrimitives.HashCompare.GenericHashWithComparerIntrinsic<float>(comp, R) + ((hash << 6) + (hash >> 2)));
            return hash;
        }

        public override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            // Returns false for null or any other type. comp is never used, and == makes a NaN
            // component unequal even to itself.
            if (!(obj is VelneNix.Maths.Rgba))
            {
                return false;
            }
            VelneNix.Maths.Rgba other = (VelneNix.Maths.Rgba)obj;
            bool result;
            result = (this.R == other.R && this.G == other.G && this.B == other.B && this.A == other.A);
            return result;
        }

        /// <summary>
        /// Stores the four values without checking or clamping them.
        /// </summary>
        public Rgba(float r, float g, float b, float a)
        {
            this.redValue = r;
            this.greenValue = g;
            this.blueValue = b;
            this.alphaValue = a;
        }

        public VelneNix.Maths.Rgba Clamped {
            get {
                // Passes all four components, alpha included, through the UnitClamp closure via
                // Select.
                return this.Select(new Closures.CurryClosures.UnitClamp());
            }
        }

        public VelneNix.Maths.Rgba Select(FSharpFunc<float, float> func)
        {
            // Invokes func once per component in R, G, B, A order and builds a new value; this one
            // is left unchanged.
            return new VelneNix.Maths.Rgba(func.Invoke(this.R), func.Invoke(this.G), func.Invoke(this.B), func.Invoke(this.A));
        }

        public VelneNix.Maths.Rgba MultiplyRgb(float c)
        {
            // Alpha is kept, so (1, 0.5, 0, 0.8) times 0.5 gives (0.5, 0.25, 0, 0.8).
            // MultiplyAlpha below does the reverse, and operator * scales all four components.
            return new VelneNix.Maths.Rgba(this.R * c, this.G * c, this.B * c, this.A);
        }

        public VelneNix.Maths.Rgba MultiplyAlpha(float c)
        {
            return new VelneNix.Maths.Rgba(this.R, this.G, this.B, this.A * c);
        }

        public override string ToString()
        {
            // %f prints six decimals, so Red shows as R 1.000000 G 0.000000 B 0.000000 A 1.000000.
            FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, string>>>> formatter = PrintfModule.PrintFormatToStringThen<FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, string>>>>>(new PrintfFormat<FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, FSharpFunc<float, string>>>>, Unit, string, string, Tuple<float, float, float, float>>("R %f G %f B %f A %f"));
            return FSharpFunc<float, float>.InvokeFast<float, float, string>(new Closures.CurryClosures.CurriedStringClosure4(formatter), this.R, this.G, this.B, this.A);
        }

        /// <summary>
        /// Zero has alpha 0, unlike Black, which has alpha 1. One and White hold the same value.
        /// </summary>
        public static VelneNix.Maths.Rgba Zero {
            get {
                return new VelneNix.Maths.Rgba(0f, 0f, 0f, 0f);
            }
        }

        public static VelneNix.Maths.Rgba One {
            get {
                return new VelneNix.Maths.Rgba(1f, 1f, 1f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Red {
            get {
                return new VelneNix.Maths.Rgba(1f, 0f, 0f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Green {
            get {
                return new VelneNix.Maths.Rgba(0f, 1f, 0f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Blue {
            get {
                return new VelneNix.Maths.Rgba(0f, 0f, 1f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Magenta {
            get {
                return new VelneNix.Maths.Rgba(1f, 0f, 1f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Yellow {
            get {
                return new VelneNix.Maths.Rgba(1f, 1f, 0f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Cyan {
            get {
                return new VelneNix.Maths.Rgba(0f, 1f, 1f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Black {
            get {
                return new VelneNix.Maths.Rgba(0f, 0f, 0f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba White {
            get {
                return new VelneNix.Maths.Rgba(1f, 1f, 1f, 1f);
            }
        }

        public static VelneNix.Maths.Rgba Gray {
            get {
                // Computed on each read: RGB are 0·0.5 + 1·0.5 = 0.5 and alpha is 1·0.5 + 1·0.5 =
                // 1, giving (0.5, 0.5, 0.5, 1).
                return VelneNix.Maths.Rgba.Lerp(new VelneNix.Maths.Rgba(0f, 0f, 0f, 1f), new VelneNix.Maths.Rgba(1f, 1f, 1f, 1f), 0.5f);
            }
        }

        public static VelneNix.Maths.Rgba Lerp(VelneNix.Maths.Rgba min, VelneNix.Maths.Rgba max, float t)
        {
            // t is not clamped. 0 gives min and 1 gives max; t = 2 with min 0 and max 1 gives 2 in
            // every component.
            return new VelneNix.Maths.Rgba(min.R * (1f - t) + max.R * t, min.G * (1f - t) + max.G * t, min.B * (1f - t) + max.B * t, min.A * (1f - t) + max.A * t);
        }

        public static VelneNix.Maths.Rgba FromUInt32(uint value)
        {
            // Reads the bytes from most to least significant as R, G, B, A, each divided by 255.
            // For example, 0xFF8000FF gives (1, 128/255 ≈ 0.502, 0, 1).
            return new VelneNix.Maths.Rgba((float)(value >> 24 & 255u) / 255f, (float)(value >> 16 & 255u) / 255f, (float)(value >> 8 & 255u) / 255f, (float)(value & 255u) / 255f);
        }

        public static VelneNix.Maths.Rgba Multiply(VelneNix.Maths.Rgba a, VelneNix.Maths.Rgba b)
        {
            // Multiplies componentwise, alpha included.
            return new VelneNix.Maths.Rgba(a.R * b.R, a.G * b.G, a.B * b.B, a.A * b.A);
        }

        public static VelneNix.Maths.Rgba operator +(VelneNix.Maths.Rgba a, VelneNix.Maths.Rgba b)
        {
            // Adds without clamping, so Red + Green gives (1, 1, 0, 2), with alpha 2.
            return new VelneNix.Maths.Rgba(a.R + b.R, a.G + b.G, a.B + b.B, a.A + b.A);
        }

        public static VelneNix.Maths.Rgba operator -(VelneNix.Maths.Rgba a, VelneNix.Maths.Rgba b)
        {
            return new VelneNix.Maths.Rgba(a.R - b.R, a.G - b.G, a.B - b.B, a.A - b.A);
        }

        public static VelneNix.Maths.Rgba operator *(VelneNix.Maths.Rgba a, float c)
        {
            return new VelneNix.Maths.Rgba(a.R * c, a.G * c, a.B * c, a.A * c);
        }

        public bool Equals(VelneNix.Maths.Rgba obj)
        {
            // Uses SameComponent, so NaN matches NaN here but not in Equals(object,
            // IEqualityComparer).
            if (!SameComponent(this.R, obj.R))
            {
                return false;
            }
            if (!SameComponent(this.G, obj.G))
            {
                return false;
            }
            if (!SameComponent(this.B, obj.B))
            {
                return false;
            }
            return SameComponent(this.A, obj.A);
        }

        public override bool Equals(object obj)
        {
            // Returns false for null or a boxed value of any other type; otherwise the
            // NaN-tolerant Equals(Rgba) decides.
            return obj is VelneNix.Maths.Rgba && this.Equals((VelneNix.Maths.Rgba)obj);
        }
    }
}

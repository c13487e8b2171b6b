using System;

namespace VelneNix.Maths
{
    /// <summary>
    /// Contains constant floats for mathematical operation.
    /// </summary>
    public static class Scalar
    {
        /// <summary>
        /// Pi constant for circle calculation, 3,1415927 in floating point.
        /// </summary>
        public const float Pi = (float)Math.PI;

        /// <summary>
        /// Represents the half of the <see cref="Pi"/> constant.
        /// </summary>
        public static float HalfPi
        {
            get
            {
                return Internal.Scalar.HalfPiValue;
            }
        }

        /// <summary>
        /// Represents twice the <see cref="Pi"/> constant, one full turn in radians.
        /// </summary>
        public static float TwoPi
        {
            get
            {
                return Internal.Scalar.TwoPiValue;
            }
        }

        /// <summary>
        /// Represents the permanent conversion of radians to degrees.
        /// </summary>
        public static float Rad2Deg
        {
            get
            {
                return Internal.Scalar.Rad2DegValue;
            }
        }

        /// <summary>
        /// Represents the permanent conversion of degrees to radians.
        /// </summary>
        public static float Deg2Rad
        {
            get
            {
                return Internal.Scalar.Deg2RadValue;
            }
        }

        /// <summary>
        /// Limits value to min..max. A NaN value fails both tests and comes back as NaN.
        /// </summary>
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static float Abs(float x)
        {
            return Math.Abs(x);
        }

        public static float Pow(float x, float exponent)
        {
            return (float)Math.Pow((double)x, (double)exponent);
        }

        public static float Sqrt(float x)
        {
            return (float)Math.Sqrt((double)x);
        }

        /// <summary>
        /// t is not clamped, like Vector.Lerp and Rgba.Lerp: Lerp(2, 6, 0.25) gives 3.
        /// </summary>
        public static float Lerp(float from, float to, float t)
        {
            return from * (1f - t) + to * t;
        }

        /// <summary>
        /// The inverse of Lerp, not clamped either: InverseLerp(2, 6, 4) gives 0.5.
        /// </summary>
        public static float InverseLerp(float from, float to, float value)
        {
            return (value - from) / (to - from);
        }
    }
}

namespace VelneNix.Maths.Internal
{
    internal static class Scalar
    {
        /// <summary>
        /// These are readonly fields, not consts, so callers read them at run time; Pi, being
        /// const, is copied into calling assemblies when they are compiled.
        /// </summary>
        internal static readonly float HalfPiValue = (float)Math.PI / 2.0f;

        internal static readonly float TwoPiValue = (float)Math.PI * 2.0f;

        /// <summary>
        /// Float pi rounds to 3.1415927, so this gives about 57.29578 degrees per radian.
        /// </summary>
        internal static readonly float Rad2DegValue = 180.0f / (float)Math.PI;

        /// <summary>
        /// This gives about 0.017453292 radians per degree.
        /// </summary>
        internal static readonly float Deg2RadValue = (float)Math.PI / 180.0f;
    }
}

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
                return e.j.Maths.Scalar.HalfPiValue;
            }
        }

        /// <summary>
        /// Represents the permanent conversion of radians to degrees.
        /// </summary>
        public static float Rad2Deg
        {
            get
            {
                return e.j.Maths.Scalar.Rad2DegValue;
            }
        }

        /// <summary>
        /// Represents the permanent conversion of degrees to radians.
        /// </summary>
        public static float Deg2Rad
        {
            get
            {
                return e.j.Maths.Scalar.Deg2RadValue;
            }
        }
    }
}

namespace e.j.Maths
{
    internal static class Scalar
    {
        /// <summary>
        /// These are readonly fields, not consts, so callers read them at run time; Pi, being
        /// const, is copied into calling assemblies when they are compiled.
        /// </summary>
        internal static readonly float HalfPiValue = (float)Math.PI / 2.0f;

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

/*
 * Represents a 3×3 float matrix used as a 2D affine transform. The upper-left 2×2 block holds
 * rotation and scale, and element13 and element23 hold translation. Factory members build
 * identity, scaling, rotation, translation and rotation-plus-translation forms. MultiplyPoint and
 * MultiplyDirection map points and directions using only the first two rows, and the * operator
 * chains transforms.
 */
using System;
using Microsoft.FSharp.Core;
namespace VelneNix.Maths
{
    [Serializable]
    [CompilationMapping(SourceConstructFlags.ObjectType)]
    public partial class Matrix
    {
        /// <summary>
        /// Storage is row-major: elementRC is row R, column C. The fields are internal, so other
        /// code in the assembly can reach them without the M getters.
        /// </summary>
        internal float element11;
        internal float element12;
        internal float element13;
        internal float element21;
        internal float element22;
        internal float element23;
        internal float element31;
        internal float element32;
        internal float element33;

        /// <summary>
        /// Takes the nine elements row by row, m11 to m33.
        /// </summary>
        public Matrix(float m11, float m12, float m13, float m21, float m22, float m23, float m31, float m32, float m33)
        {
            this.element11 = m11;
            this.element12 = m12;
            this.element13 = m13;
            this.element21 = m21;
            this.element22 = m22;
            this.element23 = m23;
            this.element31 = m31;
            this.element32 = m32;
            this.element33 = m33;
        }

        public float M11
        {
            get
            {
                return element11;
            }
        }

        public float M12
        {
            get
            {
                return element12;
            }
        }

        public float M13
        {
            get
            {
                return element13;
            }
        }

        public float M21
        {
            get
            {
                return element21;
            }
        }

        public float M22
        {
            get
            {
                return element22;
            }
        }

        public float M23
        {
            get
            {
                return element23;
            }
        }

        public float M31
        {
            get
            {
                return element31;
            }
        }

        public float M32
        {
            get
            {
                return element32;
            }
        }

        public float M33
        {
            get
            {
                return element33;
            }
        }

        /// <summary>
        /// This returns a new matrix with rows and columns swapped. For a matrix from
        /// Rotation(degrees) that undoes the rotation up to float rounding. Any translation,
        /// however, moves into the third row, which MultiplyPoint never reads.
        /// </summary>
        public Matrix Transposed 
        { 
            get 
            {
                return new Matrix
                    (
                    element11, element21, element31,
                    element12, element22, element32,
                    element13, element23, element33
                    );
            } 
        }

        /// <summary>
        /// The point (x, y) is treated as having an implicit third coordinate of 1, so the
        /// translation column is added. The third row is ignored, so there is no perspective
        /// divide. For example, Translation(3, 4) maps (1, 1) to (4, 5).
        /// </summary>
        public Vector MultiplyPoint(float x, float y)
        {
            return new Vector(
                this.element11 * x + this.element12 * y + this.element13,
                this.element21 * x + this.element22 * y + this.element23
                );
        }
    
        public Vector MultiplyPoint(Vector v)
        {
            return this.MultiplyPoint(v.xValue, v.yValue);
        }

        /// <summary>
        /// This works like MultiplyPoint without the translation column, so directions are only
        /// rotated and scaled: Translation(3, 4) leaves (1, 1) as (1, 1).
        /// </summary>
        public Vector MultiplyDirection(float x, float y)
        {
            return new Vector(
                this.element11 * x + this.element12 * y,
                this.element21 * x + this.element22 * y
                );
        }
    
        public Vector MultiplyDirection(Vector v)
        {
            return this.MultiplyDirection(v.xValue, v.yValue);
        }

        /// <summary>
        /// Scaling(1) puts 1 on the whole diagonal and 0 everywhere else, which is the identity
        /// matrix.
        /// </summary>
        public static Matrix Identity
        {
            get
            {
                return Matrix.Scaling(1f);
            }
        }

        public static Matrix Scaling(float s)
        {
            return Matrix.Scaling(new Vector(s, s));
        }

        /// <summary>
        /// This scales x and y independently. The third diagonal element stays 1, so translation in
        /// a composed matrix is not scaled by this factor's own row.
        /// </summary>
        public static Matrix Scaling(Vector s)
        {
            return new Matrix
                (
                    s.xValue, 0f, 0f,
                    0f, s.yValue, 0f,
                    0f, 0f, 1f
                );
        }

        /// <summary>
        /// This rotates about the origin and is built as a rigid body with zero translation.
        /// </summary>
        public static Matrix Rotation(float degrees)
        {
            return Matrix.RigidBody(new Vector(0f, 0f), degrees);
        }

        /// <summary>
        /// The axes become columns, so MultiplyDirection(1, 0) returns xAxis and
        /// MultiplyDirection(0, 1) returns yAxis. Nothing checks that the axes are unit length or
        /// perpendicular.
        /// </summary>
        public static Matrix Rotation(Vector xAxis, Vector yAxis)
        {
            return new Matrix
                (
                xAxis.xValue, yAxis.xValue, 0f,
                xAxis.yValue, yAxis.yValue, 0f,
                0f, 0f, 1f
                );
        }

        public static Matrix Translation(float x, float y)
        {
            return new Matrix
                (
                 1f, 0f, x,
                 0f, 1f, y,
                 0f, 0f, 1f
                );
        }

        public static Matrix Translation(Vector pos)
        {
            float fX = pos.xValue;
            float fY = pos.yValue;
            return Matrix.Translation(fX, fY);
        }

        /// <summary>
        /// Degrees are multiplied by Scalar.Deg2Rad before Math.Cos and Math.Sin, which take
        /// radians. At 90 degrees the upper-left block is about [0 -1; 1 0], so (1, 0) maps to
        /// roughly (0, 1) before pos is added. Float rounding leaves the cosine slightly off zero.
        /// </summary>
        public static Matrix RigidBody(Vector pos, float degrees)
        {
            float theta = degrees * Scalar.Deg2Rad;
            return new Matrix
                (
                 (float)Math.Cos(theta), -(float)Math.Sin(theta), pos.xValue,
                 (float)Math.Sin(theta), (float)Math.Cos(theta), pos.yValue,
                 0f, 0f, 1f
                );
        }

        /// <summary>
        /// This is the standard row-by-column product, and in a * b the matrix b acts on a point
        /// first. For example, (Translation(5, 0) * Scaling(2)).MultiplyPoint(1, 0) scales to (2,
        /// 0) and then translates to (7, 0). The reverse order scales the translation too and gives
        /// (12, 0).
        /// </summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix
                (a.element11 * b.element11 + a.element12 * b.element21 + a.element13 * b.element31, a.element11 * b.element12 + a.element12 * b.element22 + a.element13 * b.element32, a.element11 * b.element13 + a.element12 * b.element23 + a.element13 * b.element33, 
                a.element21 * b.element11 + a.element22 * b.element21 + a.element23 * b.element31, a.element21 * b.element12 + a.element22 * b.element22 + a.element23 * b.element32, a.element21 * b.element13 + a.element22 * b.element23 + a.element23 * b.element33, 
                a.element31 * b.element11 + a.element32 * b.element21 + a.element33 * b.element31, a.element31 * b.element12 + a.element32 * b.element22 + a.element33 * b.element32, a.element31 * b.element13 + a.element32 * b.element23 + a.element33 * b.element33);
        }
    }
}

/*
 * Computes simplex-style gradient noise for 2D and 4D float inputs, plus a 2D variant that tiles.
 * Each sampler skews the point to find its lattice cell, then unskews to get the offsets from the
 * cell's corners. It hashes each corner's wrapped integer coordinates through the shared perm
 * table to pick a gradient row. It then sums falloff-weighted gradient dot products and scales the
 * total. The accessor properties expose tables and constants that the samplers only read, and
 * repeatingSample2 maps a 2D point onto two circles and passes the result to sample4.
 */
using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace VelneNix.Maths
{
  internal static partial class ScalarNoise
  {
    /// <summary>
    /// Gradient indices in sample2 are taken modulo 12 and two columns are read, so grad3 needs at
    /// least 12 rows of two columns.
    /// </summary>
    internal static float[,] grad3 { get { return ScalarNoise.grad3Table; } }

    /// <summary>
    /// sample4 takes gradient indices modulo 32 and reads four columns, so grad4 needs at least 32
    /// rows of four.
    /// </summary>
    internal static float[,] grad4 { get { return ScalarNoise.grad4Table; } }

    /// <summary>
    /// Indexed by the six-bit key built in sample4, so it needs 64 rows; each row's four entries
    /// are compared with 3, 2 and 1 to pick the corner steps.
    /// </summary>
    internal static int[,] simplex { get { return ScalarNoise.simplexTable; } }

    /// <summary>
    /// Both samplers use nested lookups whose indices reach 511, so this table must have at least
    /// 512 entries.
    /// </summary>
    internal static int[] perm { get { return ScalarNoise.permTable; } }

    internal static float Sqrt3
    {
      [DebuggerNonUserCode]
      get
      {
        return 1.7320508f;
      }
    }

    /// <summary>
    /// With Sqrt3 this is (√3 − 1)/2, 0.5 × 0.7320508 ≈ 0.366, the 2D skew factor.
    /// </summary>
    internal static float F2
    {
      [DebuggerNonUserCode]
      get
      {
        return 0.5f * (ScalarNoise.Sqrt3 - 1f);
      }
    }

    /// <summary>
    /// sample2 uses G2 both to map the cell origin back and to shift the offsets of the second and
    /// third corners.
    /// </summary>
    internal static float G2 { get { return ScalarNoise.g2Value; } }

    /// <summary>
    /// Dot product of a gradient row's first two columns with an offset; sample2 calls it with
    /// grad3 rows.
    /// </summary>
    internal static float dot2(float[,] g, int gi, float x, float y)
    {
      return g[gi, 0] * x + g[gi, 1] * y;
    }

    /// <summary>
    /// Each of the three triangle corners contributes only while 0.5 minus its squared distance
    /// stays non-negative, and the sum of the three terms is multiplied by 70.
    /// </summary>
    internal static float sample2(float x, float y)
    {
      float skew = (x + y) * ScalarNoise.F2;
      float xs = x + skew;
      float ys = y + skew;
      // xs and ys are floored inline: positive values truncate, and others drop by one before the
      // cast, so −0.3 gives (int)(−1.3) = −1.
      float xsLowered;
      if (xs > 0f)
        xsLowered = xs;
      else
        xsLowered = xs - 1f;
      int i = (int) xsLowered;
      float ysLowered;
      if (ys > 0f)
        ysLowered = ys;
      else
        ysLowered = ys - 1f;
      int j = (int) ysLowered;
      // The skew is undone with G2 so that originX and originY are the cell origin back in input
      // space, and x0 and y0 are the offsets from that first corner.
      float unskew = (i + j) * ScalarNoise.G2;
      float originX = i - unskew;
      float originY = j - unskew;
      float x0 = x - originX;
      float y0 = y - originY;
      Tuple<int, int> tuple;
      // Which of the two offsets is larger chooses the middle corner: (1,0) when x leads and (0,1)
      // otherwise. The tuple's Item1 is the x step i1 and its Item2 the y step j1.
      if (x0 > y0)
        tuple = new Tuple<int, int>(1, 0);
      else
        tuple = new Tuple<int, int>(0, 1);
      int j1 = tuple.Item2;
      int i1 = tuple.Item1;
      // A corner reached by n lattice steps in skewed space raises the unskew sum by n·G2, so the
      // middle corner adds G2 once and the far corner (1,1) adds it twice.
      float x1 = x0 - i1 + ScalarNoise.G2;
      float y1 = y0 - j1 + ScalarNoise.G2;
      float x2 = x0 - 1f + 2f * ScalarNoise.G2;
      float y2 = y0 - 1f + 2f * ScalarNoise.G2;
      // Masking with 255 wraps the cell coordinates into the table range, so the hashed gradients
      // repeat every 256 cells along each axis.
      int ii = i & byte.MaxValue;
      int jj = j & byte.MaxValue;
      // Each corner hashes its cell coordinates through perm twice, so perm must hold at least 256
      // + 256 + 1 entries; for example, jj = 255 and an entry of 255 give the index 255 + 255 +
      // 1 = 511.
      int gi0 = ScalarNoise.perm[ii + ScalarNoise.perm[jj]] % 12;
      int gi1 = ScalarNoise.perm[ii + i1 + ScalarNoise.perm[jj + j1]] % 12;
      int gi2 = ScalarNoise.perm[ii + 1 + ScalarNoise.perm[jj + 1]] % 12;
      // Each weight t is raised to the fourth power as t squared times itself; the three terms
      // widen to double at different points, so their rounding is not identical.
      float t0 = 0.5f - x0 * x0 - y0 * y0;
      float n0;
      if (t0 < 0f)
      {
        n0 = 0.0f;
      }
      else
      {
        float t0Squared = t0 * t0;
        n0 = (float) ((double) t0Squared * t0Squared * ScalarNoise.dot2(ScalarNoise.grad3, gi0, x0, y0));
      }
      float t1 = 0.5f - x1 * x1 - y1 * y1;
      float n1;
      if (t1 < 0f)
      {
        n1 = 0.0f;
      }
      else
      {
        double t1Squared = (double) t1 * t1;
        n1 = (float) (t1Squared * t1Squared * ScalarNoise.dot2(ScalarNoise.grad3, gi1, x1, y1));
      }
      double t2 = (double) (0.5f - x2 * x2) - (double) y2 * y2;
      float n2;
      if (t2 < 0.0)
        n2 = 0.0f;
      else
      {
        float t2Narrowed = (float) t2;
        float t2Squared = t2Narrowed * t2Narrowed;
        n2 = (float) ((double) t2Squared * t2Squared * ScalarNoise.dot2(ScalarNoise.grad3, gi2, x2, y2));
      }
      return 70f * (n0 + n1 + n2);
    }

    internal static float F4
    {
      [DebuggerNonUserCode]
      get
      {
        return 0.309017f;
      }
    }

    internal static float G4
    {
      [DebuggerNonUserCode]
      get
      {
        return 0.1381966f;
      }
    }

    /// <summary>
    /// Used by sample4 in place of the inline flooring in sample2: positive values truncate, and
    /// others subtract one after truncating, so floor(−0.5) returns 0 − 1 = −1.
    /// </summary>
    internal static int floor(float x)
    {
      if (x > 0f)
        return (int) x;
      else
        return (int) x - 1;
    }

    /// <summary>
    /// Four-column counterpart of dot2, used with grad4 rows.
    /// </summary>
    internal static float dot4(float[,] g, int gi, float x, float y, float z, float w)
    {
      return g[gi, 0] * x + g[gi, 1] * y + g[gi, 2] * z + g[gi, 3] * w;
    }

    /// <summary>
    /// Sums five corner contributions, each with a falloff of 0.6 minus the squared distance, and
    /// scales the total by 27.
    /// </summary>
    internal static float sample4(float x, float y, float z, float w)
    {
      // F4, 0.309017, is the 4D skew factor (√5 − 1)/4, and G4, 0.1381966, is its unskew
      // (5 − √5)/20.
      float skew = (x + y + z + w) * ScalarNoise.F4;
      int i = ScalarNoise.floor(x + skew);
      int j = ScalarNoise.floor(y + skew);
      int k = ScalarNoise.floor(z + skew);
      int l = ScalarNoise.floor(w + skew);
      float unskew = (i + j + k + l) * ScalarNoise.G4;
      float originX = i - unskew;
      float originY = j - unskew;
      float originZ = k - unskew;
      float originW = l - unskew;
      float x0 = x - originX;
      float y0 = y - originY;
      float z0 = z - originZ;
      float w0 = w - originW;
      // Each of the six pairwise comparisons sets its own bit, so key ranges from 0 to 63; if only
      // x0 > y0 holds, key = 32.
      int xy = x0 > y0 ? 32 : 0;
      int xz = x0 > z0 ? 16 : 0;
      int yz = y0 > z0 ? 8 : 0;
      int xw = x0 > w0 ? 4 : 0;
      int yw = y0 > w0 ? 2 : 0;
      int zw = z0 > w0 ? 1 : 0;
      int key = xy + xz + yz + xw + yw + zw;
      // An entry of 3 or more steps that axis at the first corner, 2 or more at the second, and 1
      // or more at the third; the last corner steps all four axes by one.
      int i1 = ScalarNoise.simplex[key, 0] < 3 ? 0 : 1;
      int j1 = ScalarNoise.simplex[key, 1] < 3 ? 0 : 1;
      int k1 = ScalarNoise.simplex[key, 2] < 3 ? 0 : 1;
      int l1 = ScalarNoise.simplex[key, 3] < 3 ? 0 : 1;
      int i2 = ScalarNoise.simplex[key, 0] < 2 ? 0 : 1;
      int j2 = ScalarNoise.simplex[key, 1] < 2 ? 0 : 1;
      int k2 = ScalarNoise.simplex[key, 2] < 2 ? 0 : 1;
      int l2 = ScalarNoise.simplex[key, 3] < 2 ? 0 : 1;
      int i3 = ScalarNoise.simplex[key, 0] < 1 ? 0 : 1;
      int j3 = ScalarNoise.simplex[key, 1] < 1 ? 0 : 1;
      int k3 = ScalarNoise.simplex[key, 2] < 1 ? 0 : 1;
      int l3 = ScalarNoise.simplex[key, 3] < 1 ? 0 : 1;
      // Stepping n lattice units raises the unskew sum by n·G4, so corner n adds n·G4 to each
      // offset.
      float x1 = x0 - i1 + ScalarNoise.G4;
      float y1 = y0 - j1 + ScalarNoise.G4;
      float z1 = z0 - k1 + ScalarNoise.G4;
      float w1 = w0 - l1 + ScalarNoise.G4;
      float x2 = x0 - i2 + 2f * ScalarNoise.G4;
      float y2 = y0 - j2 + 2f * ScalarNoise.G4;
      float z2 = z0 - k2 + 2f * ScalarNoise.G4;
      float w2 = w0 - l2 + 2f * ScalarNoise.G4;
      float x3 = x0 - i3 + 3f * ScalarNoise.G4;
      float y3 = y0 - j3 + 3f * ScalarNoise.G4;
      float z3 = z0 - k3 + 3f * ScalarNoise.G4;
      float w3 = w0 - l3 + 3f * ScalarNoise.G4;
      float x4 = x0 - 1f + 4f * ScalarNoise.G4;
      float y4 = y0 - 1f + 4f * ScalarNoise.G4;
      float z4 = z0 - 1f + 4f * ScalarNoise.G4;
      float w4 = w0 - 1f + 4f * ScalarNoise.G4;
      // As in sample2, coordinates wrap at 256; the innermost index ll + 1 reaches 256, and each
      // outer index adds a perm entry to a value of at most 256.
      int ii = i & byte.MaxValue;
      int jj = j & byte.MaxValue;
      int kk = k & byte.MaxValue;
      int ll = l & byte.MaxValue;
      int gi0 = ScalarNoise.perm[ii + ScalarNoise.perm[jj + ScalarNoise.perm[kk + ScalarNoise.perm[ll]]]] % 32;
      int gi1 = ScalarNoise.perm[ii + i1 + ScalarNoise.perm[jj + j1 + ScalarNoise.perm[kk + k1 + ScalarNoise.perm[ll + l1]]]] % 32;
      int gi2 = ScalarNoise.perm[ii + i2 + ScalarNoise.perm[jj + j2 + ScalarNoise.perm[kk + k2 + ScalarNoise.perm[ll + l2]]]] % 32;
      int gi3 = ScalarNoise.perm[ii + i3 + ScalarNoise.perm[jj + j3 + ScalarNoise.perm[kk + k3 + ScalarNoise.perm[ll + l3]]]] % 32;
      int gi4 = ScalarNoise.perm[ii + 1 + ScalarNoise.perm[jj + 1 + ScalarNoise.perm[kk + 1 + ScalarNoise.perm[ll + 1]]]] % 32;
      // t is reused for each corner in turn; a corner whose squared distance exceeds 0.6
      // contributes zero.
      float t = 0.6f - x0 * x0 - y0 * y0 - z0 * z0 - w0 * w0;
      float n0;
      if (t < 0f)
      {
        n0 = 0.0f;
      }
      else
      {
        float tSquared = t * t;
        n0 = tSquared * tSquared * ScalarNoise.dot4(ScalarNoise.grad4, gi0, x0, y0, z0, w0);
      }
      t = 0.6f - x1 * x1 - y1 * y1 - z1 * z1 - w1 * w1;
      float n1;
      if (t < 0f)
      {
        n1 = 0.0f;
      }
      else
      {
        float tSquared = t * t;
        n1 = tSquared * tSquared * ScalarNoise.dot4(ScalarNoise.grad4, gi1, x1, y1, z1, w1);
      }
      t = 0.6f - x2 * x2 - y2 * y2 - z2 * z2 - w2 * w2;
      float n2;
      if (t < 0f)
      {
        n2 = 0.0f;
      }
      else
      {
        float tSquared = t * t;
        n2 = tSquared * tSquared * ScalarNoise.dot4(ScalarNoise.grad4, gi2, x2, y2, z2, w2);
      }
      t = 0.6f - x3 * x3 - y3 * y3 - z3 * z3 - w3 * w3;
      float n3;
      if (t < 0f)
      {
        n3 = 0.0f;
      }
      else
      {
        float tSquared = t * t;
        n3 = tSquared * tSquared * ScalarNoise.dot4(ScalarNoise.grad4, gi3, x3, y3, z3, w3);
      }
      t = 0.6f - x4 * x4 - y4 * y4 - z4 * z4 - w4 * w4;
      float n4;
      if (t < 0f)
      {
        n4 = 0.0f;
      }
      else
      {
        float tSquared = t * t;
        n4 = tSquared * tSquared * ScalarNoise.dot4(ScalarNoise.grad4, gi4, x4, y4, z4, w4);
      }
      return 27f * (n0 + n1 + n2 + n3 + n4);
    }

    /// <summary>
    /// Each coordinate becomes the cosine and sine of coordinate·Scalar.Pi divided by Scalar.TwoPi,
    /// so shifting x or y by 2π/Scalar.Pi gives the same values and the noise tiles. transform is
    /// applied separately to the cosine pair and the sine pair, which then become the four inputs
    /// of sample4.
    /// </summary>
    internal static float repeatingSample2(Func<Vector, Vector> transform, Vector p)
    {
      float x = p.xValue;
      float y = p.yValue;
      float cosX = (float) Math.Cos(x * Scalar.Pi) / Scalar.TwoPi;
      float cosY = (float) Math.Cos(y * Scalar.Pi) / Scalar.TwoPi;
      float sinX = (float) Math.Sin(x * Scalar.Pi) / Scalar.TwoPi;
      float sinY = (float) Math.Sin(y * Scalar.Pi) / Scalar.TwoPi;
      Vector cosines = transform.Invoke(new Vector(cosX, cosY));
      Vector sines = transform.Invoke(new Vector(sinX, sinY));
      return ScalarNoise.sample4(cosines.xValue, cosines.yValue, sines.xValue, sines.yValue);
    }
  }
}

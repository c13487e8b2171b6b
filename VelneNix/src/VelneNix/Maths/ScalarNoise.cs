using System;
using System.Diagnostics;
using Microsoft.FSharp.Core;

namespace VelneNix.Maths
{
  internal static partial class ScalarNoise
  {
    /// <summary>
    /// These accessors expose the shared lookup tables; sample2 reads rows 0 to 11 of grad3 and
    /// sample4 reads rows 0 to 31 of grad4.
    /// </summary>
    internal static float[,] grad3 { get { return ScalarNoise.grad3Table; } }

    internal static float[,] grad4 { get { return ScalarNoise.grad4Table; } }

    internal static int[,] simplex { get { return ScalarNoise.simplexTable; } }

    internal static int[] perm { get { return ScalarNoise.permTable; } }

    internal static float Sqrt3
    {
      [DebuggerNonUserCode]
      get
      {
        return 1.7320508f;
      }
    }

    internal static float F2
    {
      [DebuggerNonUserCode]
      get
      {
        // This is the 2D skew factor (√3 − 1)/2, about 0.366, which maps the input grid onto the
        // simplex lattice.
        return 0.5f * (1.7320508f - 1f);
      }
    }

    internal static float G2 { get { return ScalarNoise.g2Value; } }

    internal static float dot2(float[,] g, int gi, float x, float y)
    {
      return g[gi, 0] * x + g[gi, 1] * y;
    }

    internal static float sample2(float x, float y)
    {
      float num1 = (x + y) * ScalarNoise.F2;
      float num2 = x + num1;
      float num3 = y + num1;
      float num4;
      // The truncation below rounds toward zero, so a value at or below zero is lowered by one
      // first to get a floor. An exact integer at or below zero lands one cell lower than a true
      // floor, for example -2 gives -3.
      if ((double) num2 > 0.0)
        num4 = num2;
      else
        num4 = num2 - 1f;
      int num5 = (int) num4;
      float num6;
      if ((double) num3 > 0.0)
        num6 = num3;
      else
        num6 = num3 - 1f;
      int num7 = (int) num6;
      // The skew is undone with G2 so that num9 and num10 are the cell origin back in input space,
      // and num11 and num12 are the offsets from that first corner.
      float num8 = (float) (num5 + num7) * ScalarNoise.G2;
      float num9 = (float) num5 - num8;
      float num10 = (float) num7 - num8;
      float num11 = x - num9;
      float num12 = y - num10;
      Tuple<int, int> tuple;
      // Which of the two offsets is larger chooses the middle corner: (1,0) when x leads and (0,1)
      // otherwise. The tuple's items are then swapped into item1 = y step and item2 = x step.
      if ((double) num11 > (double) num12)
        tuple = new Tuple<int, int>(1, 0);
      else
        tuple = new Tuple<int, int>(0, 1);
      Tuple<int, int> tuple2 = tuple;
      int item1 = tuple2.Item2;
      int item2 = tuple2.Item1;
      float num13 = num11 - (float) item2 + ScalarNoise.G2;
      float num14 = num12 - (float) item1 + ScalarNoise.G2;
      float num15 = num11 - 1f + 2f * ScalarNoise.G2;
      float num16 = num12 - 1f + 2f * ScalarNoise.G2;
      int num17 = num5 & (int) byte.MaxValue;
      int num18 = num7 & (int) byte.MaxValue;
      // Each corner hashes its cell coordinates through perm twice, so perm must hold at least 256
      // + 256 + 1 entries; for example, num18 = 255 and an entry of 255 give the index 255 + 255 +
      // 1 = 511.
      int num19 = ScalarNoise.perm[num17 + (int) ScalarNoise.perm[num18]] % 12;
      int num20 = ScalarNoise.perm[num17 + item2 + (int) ScalarNoise.perm[num18 + item1]] % 12;
      int num21 = ScalarNoise.perm[num17 + 1 + (int) ScalarNoise.perm[num18 + 1]] % 12;
      // A corner adds nothing once its squared distance reaches 0.5. That keeps each contribution
      // local and keeps the sum continuous across cell edges.
      float num22 = 0.5f - num11 * num11 - num12 * num12;
      float num23;
      if ((double) num22 < 0.0)
      {
        num23 = 0.0f;
      }
      else
      {
        float num24 = num22 * num22;
        num23 = (float) ((double) num24 * (double) num24 * (double) ScalarNoise.dot2(ScalarNoise.grad3, num19, num11, num12));
      }
      float num25 = num23;
      float num26 = 0.5f - num13 * num13 - num14 * num14;
      float num27;
      if ((double) num26 < 0.0)
      {
        num27 = 0.0f;
      }
      else
      {
        double num24 = (double) num26 * (double) num26;
        num27 = (float) (num24 * num24 * (double) ScalarNoise.dot2(ScalarNoise.grad3, num20, num13, num14));
      }
      float num28 = num27;
      double num29 = (double) (0.5f - num15 * num15) - (double) num16 * (double) num16;
      float num30;
      if (num29 < 0.0)
        num30 = 0.0f;
      else
      {
        float num24 = (float) num29;
        float num31 = num24 * num24;
        num30 = (float) ((double) num31 * (double) num31 * (double) ScalarNoise.dot2(ScalarNoise.grad3, num21, num15, num16));
      }
      float num32 = num30;
      // The factor 70 scales the sum of the three corner terms to roughly the range -1 to 1.
      return 70f * (num25 + num28 + num32);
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
    /// This truncates toward zero and then steps down for values at or below zero. Because of that,
    /// 0 maps to -1, and any whole number at or below zero maps one below its true floor.
    /// </summary>
    internal static int floor(float x)
    {
      if ((double) x > 0.0)
        return (int) x;
      else
        return (int) x - 1;
    }

    internal static float dot4(float[,] g, int gi, float x, float y, float z, float w)
    {
      return g[gi, 0] * x + g[gi, 1] * y + g[gi, 2] * z + g[gi, 3] * w;
    }

    internal static float sample4(float x, float y, float z, float w)
    {
      // 0.309017 is the 4D skew factor (√5 − 1)/4, and 0.1381966 is its unskew (5 − √5)/20.
      float num1 = (x + y + z + w) * 0.309017f;
      int num2 = ScalarNoise.floor(x + num1);
      int num3 = ScalarNoise.floor(y + num1);
      int num4 = ScalarNoise.floor(z + num1);
      int num5 = ScalarNoise.floor(w + num1);
      float num6 = (float) (num2 + num3 + num4 + num5) * 0.1381966f;
      float num7 = (float) num2 - num6;
      float num8 = (float) num3 - num6;
      float num9 = (float) num4 - num6;
      float num10 = (float) num5 - num6;
      float num11 = x - num7;
      float num12 = y - num8;
      float num13 = z - num9;
      float num14 = w - num10;
      // The six pairwise comparisons form a 6-bit key from 0 to 63 that picks a row of simplex.
      // The key therefore orders the four offsets and sets the corner sequence.
      int num15 = num11 > num12 ? 32 : 0;
      int num16 = num11 > num13 ? 16 : 0;
      int num17 = num12 > num13 ? 8 : 0;
      int num18 = num11 > num14 ? 4 : 0;
      int num19 = num12 > num14 ? 2 : 0;
      int num20 = num13 > num14 ? 1 : 0;
      int num21 = num15 + num16 + num17 + num18 + num19 + num20;
      // A simplex entry of at least 3, 2 or 1 marks the coordinate that steps on the second, third
      // and fourth corner. Each coordinate steps exactly once over the walk to (1,1,1,1).
      int num22 = (int) ScalarNoise.simplex[num21, 0] < 3 ? 0 : 1;
      int num23 = (int) ScalarNoise.simplex[num21, 1] < 3 ? 0 : 1;
      int num24 = (int) ScalarNoise.simplex[num21, 2] < 3 ? 0 : 1;
      int num25 = (int) ScalarNoise.simplex[num21, 3] < 3 ? 0 : 1;
      int num26 = (int) ScalarNoise.simplex[num21, 0] < 2 ? 0 : 1;
      int num27 = (int) ScalarNoise.simplex[num21, 1] < 2 ? 0 : 1;
      int num28 = (int) ScalarNoise.simplex[num21, 2] < 2 ? 0 : 1;
      int num29 = (int) ScalarNoise.simplex[num21, 3] < 2 ? 0 : 1;
      int num30 = (int) ScalarNoise.simplex[num21, 0] < 1 ? 0 : 1;
      int num31 = (int) ScalarNoise.simplex[num21, 1] < 1 ? 0 : 1;
      int num32 = (int) ScalarNoise.simplex[num21, 2] < 1 ? 0 : 1;
      int num33 = (int) ScalarNoise.simplex[num21, 3] < 1 ? 0 : 1;
      float num34 = num11 - (float) num22 + 0.1381966f;
      float num35 = num12 - (float) num23 + 0.1381966f;
      float num36 = num13 - (float) num24 + 0.1381966f;
      float num37 = num14 - (float) num25 + 0.1381966f;
      float num38 = num11 - (float) num26 + 2f * 0.1381966f;
      float num39 = num12 - (float) num27 + 2f * 0.1381966f;
      float num40 = num13 - (float) num28 + 2f * 0.1381966f;
      float num41 = num14 - (float) num29 + 2f * 0.1381966f;
      float num42 = num11 - (float) num30 + 3f * 0.1381966f;
      float num43 = num12 - (float) num31 + 3f * 0.1381966f;
      float num44 = num13 - (float) num32 + 3f * 0.1381966f;
      float num45 = num14 - (float) num33 + 3f * 0.1381966f;
      float num46 = num11 - 1f + 4f * 0.1381966f;
      float num47 = num12 - 1f + 4f * 0.1381966f;
      float num48 = num13 - 1f + 4f * 0.1381966f;
      float num49 = num14 - 1f + 4f * 0.1381966f;
      int num50 = num2 & (int) byte.MaxValue;
      int num51 = num3 & (int) byte.MaxValue;
      int num52 = num4 & (int) byte.MaxValue;
      int num53 = num5 & (int) byte.MaxValue;
      // Four nested perm lookups need perm to be at least 512 long. The result modulo 32 selects
      // one of the grad4 rows, so grad4 needs 32 rows.
      int num54 = ScalarNoise.perm[num50 + (int) ScalarNoise.perm[num51 + (int) ScalarNoise.perm[num52 + (int) ScalarNoise.perm[num53]]]] % 32;
      int num55 = ScalarNoise.perm[num50 + num22 + (int) ScalarNoise.perm[num51 + num23 + (int) ScalarNoise.perm[num52 + num24 + (int) ScalarNoise.perm[num53 + num25]]]] % 32;
      int num56 = ScalarNoise.perm[num50 + num26 + (int) ScalarNoise.perm[num51 + num27 + (int) ScalarNoise.perm[num52 + num28 + (int) ScalarNoise.perm[num53 + num29]]]] % 32;
      int num57 = ScalarNoise.perm[num50 + num30 + (int) ScalarNoise.perm[num51 + num31 + (int) ScalarNoise.perm[num52 + num32 + (int) ScalarNoise.perm[num53 + num33]]]] % 32;
      int num58 = ScalarNoise.perm[num50 + 1 + (int) ScalarNoise.perm[num51 + 1 + (int) ScalarNoise.perm[num52 + 1 + (int) ScalarNoise.perm[num53 + 1]]]] % 32;
      // In four dimensions the cut-off radius squared is 0.6, so a corner farther than that
      // contributes zero.
      float num59 = 0.6f - num11 * num11 - num12 * num12 - num13 * num13 - num14 * num14;
      float num60;
      if ((double) num59 < 0.0)
      {
        num60 = 0.0f;
      }
      else
      {
        float num61 = num59 * num59;
        num60 = num61 * num61 * ScalarNoise.dot4(ScalarNoise.grad4, num54, num11, num12, num13, num14);
      }
      float num62 = num60;
      num59 = 0.6f - num34 * num34 - num35 * num35 - num36 * num36 - num37 * num37;
      float num63;
      if ((double) num59 < 0.0)
      {
        num63 = 0.0f;
      }
      else
      {
        float num61 = num59 * num59;
        num63 = num61 * num61 * ScalarNoise.dot4(ScalarNoise.grad4, num55, num34, num35, num36, num37);
      }
      float num64 = num63;
      num59 = 0.6f - num38 * num38 - num39 * num39 - num40 * num40 - num41 * num41;
      float num65;
      if ((double) num59 < 0.0)
      {
        num65 = 0.0f;
      }
      else
      {
        float num61 = num59 * num59;
        num65 = num61 * num61 * ScalarNoise.dot4(ScalarNoise.grad4, num56, num38, num39, num40, num41);
      }
      float num66 = num65;
      num59 = 0.6f - num42 * num42 - num43 * num43 - num44 * num44 - num45 * num45;
      float num67;
      if ((double) num59 < 0.0)
      {
        num67 = 0.0f;
      }
      else
      {
        float num61 = num59 * num59;
        num67 = num61 * num61 * ScalarNoise.dot4(ScalarNoise.grad4, num57, num42, num43, num44, num45);
      }
      float num68 = num67;
      num59 = 0.6f - num46 * num46 - num47 * num47 - num48 * num48 - num49 * num49;
      float num69;
      if ((double) num59 < 0.0)
      {
        num69 = 0.0f;
      }
      else
      {
        float num61 = num59 * num59;
        num69 = num61 * num61 * ScalarNoise.dot4(ScalarNoise.grad4, num58, num46, num47, num48, num49);
      }
      float num70 = num69;
      // The factor 27 brings the five corner contributions to roughly unit range.
      return 27f * (num62 + num64 + num66 + num68 + num70);
    }

    internal static float repeatingSample2(Func<Vector, Vector> transform, Vector p)
    {
      float x = p.xValue;
      float y = p.yValue;
      // Each axis is mapped onto a circle, x into the (cos, sin) pair, and the pairs form a point
      // on a 4D torus. The sample therefore repeats whenever x or y moves by 2. For example, x = 0
      // and x = 2 give the same cos and sin. Dividing by TwoPi shrinks the circle's radius to
      // 1/(2π).
      float num1 = (float) Math.Cos((double) (x * 3.1415927f)) / Scalar.TwoPi;
      float num2 = (float) Math.Cos((double) (y * 3.1415927f)) / Scalar.TwoPi;
      float num3 = (float) Math.Sin((double) (x * 3.1415927f)) / Scalar.TwoPi;
      float num4 = (float) Math.Sin((double) (y * 3.1415927f)) / Scalar.TwoPi;
      // The transform is applied separately to the cosine pair and to the sine pair. Its outputs
      // become the four coordinates (x,y from the cosines, z,w from the sines), so a transform
      // that is not periodic-preserving still keeps the tiling, since it only sees torus points.
      Vector vector1 = transform.Invoke(new Vector(num1, num2));
      Vector vector2 = transform.Invoke(new Vector(num3, num4));
      return ScalarNoise.sample4(vector1.xValue, vector1.yValue, vector2.xValue, vector2.yValue);
    }
  }
}

using System;

namespace VelneNix.Maths
{
  /// <summary>
  /// Vector noise made of two scalar noise samples, each component in about -1 to 1. X is the noise
  /// at the point and Y the noise at the point moved by a fixed offset off the lattice, so that the
  /// two components are not alike.
  /// </summary>
  internal static class GradientNoise
  {
    internal static readonly Vector offset = new Vector(31.4f, 47.2f);

    internal static Vector gradient2(Vector p)
    {
      Vector moved = p + GradientNoise.offset;
      return new Vector(ScalarNoise.sample2(p.xValue, p.yValue), ScalarNoise.sample2(moved.xValue, moved.yValue));
    }

    /// <summary>
    /// The offset is added after the transform, on the torus coordinates, so both components keep
    /// the period of 2 in x and in y that repeatingSample2 has.
    /// </summary>
    internal static Vector repeatGradient2(Func<Vector, Vector> transform, Vector p)
    {
      return new Vector(ScalarNoise.repeatingSample2(transform, p), ScalarNoise.repeatingSample2(v => transform(v) + GradientNoise.offset, p));
    }
  }
}

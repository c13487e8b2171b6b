using System;

namespace VelneNix.Maths
{
    internal static class Interop
    {
        internal static Func<float, a> func1<a>(Microsoft.FSharp.Core.FSharpFunc<float, a> f)
        {
            return f.Invoke;
        }

        internal static Func<Vector, a> func2<a>(Microsoft.FSharp.Core.FSharpFunc<Vector, a> f)
        {
            return f.Invoke;
        }

        internal static Func<Vector, c> combine2<a, b, c>(Func<Vector, a> d, Func<Vector, b> f, Microsoft.FSharp.Core.FSharpFunc<Tuple<a, b>, c> selector)
        {
            // Each call runs d then f once on the same vector and hands the pair to selector.
            return func2(Microsoft.FSharp.Core.FSharpFunc<Vector, c>.FromConverter(fs => selector.Invoke(new Tuple<a, b>(d(fs), f(fs)))));
        }

        internal static Func<Vector, d> combine3<a, b, c, d>(Func<Vector, a> f, Func<Vector, b> g, Func<Vector, c> h, Microsoft.FSharp.Core.FSharpFunc<Tuple<a, b, c>, d> selector)
        {
            // Likewise f, g, then h run once each before selector.
            return func2(Microsoft.FSharp.Core.FSharpFunc<Vector, d>.FromConverter(fs => selector.Invoke(new Tuple<a, b, c>(f(fs), g(fs), h(fs)))));
        }
    }
}

/*
 * Adapts F# function values to .NET Func delegates and builds combined functions of a Vector.
 * combine2 and combine3 wrap a lambda as an F# function with FromConverter, then turn it back into
 * a Func through func2, so each call evaluates every input function on the point and passes the
 * results as a tuple to the selector.
 */
using System;

namespace VelneNix.Maths
{
    internal static class Interop
    {
        internal static Func<float, T> func1<T>(Microsoft.FSharp.Core.FSharpFunc<float, T> f)
        {
            // The method group binds f's Invoke, so the returned delegate calls f on every call.
            return f.Invoke;
        }

        internal static Func<Vector, T> func2<T>(Microsoft.FSharp.Core.FSharpFunc<Vector, T> f)
        {
            return f.Invoke;
        }

        internal static Func<Vector, TResult> combine2<T1, T2, TResult>(Func<Vector, T1> f, Func<Vector, T2> g, Microsoft.FSharp.Core.FSharpFunc<Tuple<T1, T2>, TResult> selector)
        {
            // Each call runs f then g once on the same vector and hands the pair to selector.
            return func2(Microsoft.FSharp.Core.FSharpFunc<Vector, TResult>.FromConverter(point => selector.Invoke(new Tuple<T1, T2>(f(point), g(point)))));
        }

        internal static Func<Vector, TResult> combine3<T1, T2, T3, TResult>(Func<Vector, T1> f, Func<Vector, T2> g, Func<Vector, T3> h, Microsoft.FSharp.Core.FSharpFunc<Tuple<T1, T2, T3>, TResult> selector)
        {
            // Tuple arguments are evaluated left to right, so f, g and h always run in that order,
            // each once per point.
            return func2(Microsoft.FSharp.Core.FSharpFunc<Vector, TResult>.FromConverter(point => selector.Invoke(new Tuple<T1, T2, T3>(f(point), g(point), h(point)))));
        }
    }
}

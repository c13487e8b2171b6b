/*
 * Wraps F# function values in small FSharpFunc subclasses and builds an array of per-octave
 * weights. The curried wrappers each take one float at a time. A four-float string function in
 * CurriedStringClosure4 returns a CurriedStringClosure3 after one Invoke, then a
 * CurriedStringClosure2, then a FloatToStringClosure, and the fourth Invoke yields the string.
 * getExponents sizes its array from the octave count and fills each slot through getExponent,
 * which applies the weighting rule.
 */
namespace Closures {
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Core;

    internal static class CurryClosures {
        /// <summary>
        /// A function with no state that limits its input to between 0 and 1 by passing it to
        /// Scalar.Clamp with those bounds; having no fields, one instance can serve every caller.
        /// </summary>
        [Serializable]
        internal class UnitClamp : Microsoft.FSharp.Core.FSharpFunc<float, float> {
            internal UnitClamp() {
            }
            public override float Invoke(float x) {
                return VelneNix.Maths.Scalar.Clamp(x, 0f, 1f);
            }
        }
        /// <summary>
        /// Passes one float straight to the wrapped function; as the last link of the curried
        /// chain, its Invoke returns the string itself.
        /// </summary>
        [Serializable]
        internal class FloatToStringClosure : Microsoft.FSharp.Core.FSharpFunc<float, string> {
            /// <summary>
            /// Hidden from debugger views, so inspecting a chain shows the wrapper rather than the
            /// nested function.
            /// </summary>
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<float, string> Inner;
            internal FloatToStringClosure(Microsoft.FSharp.Core.FSharpFunc<float, string> inner) {
                this.Inner = inner;
            }
            public override string Invoke(float value) {
                return this.Inner.Invoke(value);
            }
        }
        /// <summary>
        /// Takes the first of two floats: Invoke applies Inner to it and wraps the one-argument
        /// function it returns, so a second Invoke produces the string.
        /// </summary>
        [Serializable]
        internal class CurriedStringClosure2 : Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>> {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>> Inner;
            internal CurriedStringClosure2(Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>> inner) {
                this.Inner = inner;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<float, string> Invoke(float value) {
                // Inner runs on every call, and the wrapper is built only after it returns, so an
                // exception from Inner propagates with no wrapper created.
                Microsoft.FSharp.Core.FSharpFunc<float, string> next = this.Inner.Invoke(value);
                return new CurryClosures.FloatToStringClosure(next);
            }
        }
        /// <summary>
        /// Same pattern one level up: each Invoke consumes one float and returns a freshly
        /// allocated CurriedStringClosure2, with nothing cached between calls.
        /// </summary>
        [Serializable]
        internal class CurriedStringClosure3 : Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>> {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>> Inner;
            internal CurriedStringClosure3(Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>> inner) {
                this.Inner = inner;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>> Invoke(float value) {
                Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>> next = this.Inner.Invoke(value);
                return new CurryClosures.CurriedStringClosure2(next);
            }
        }
        /// <summary>
        /// Outermost wrapper for four-float functions; successive Invokes step down through
        /// CurriedStringClosure3 and CurriedStringClosure2 to a FloatToStringClosure.
        /// </summary>
        [Serializable]
        internal class CurriedStringClosure4 : Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>>> {
            [DebuggerBrowsableAttribute(DebuggerBrowsableState.Never)]
            public Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>>> Inner;
            internal CurriedStringClosure4(Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>>> inner) {
                this.Inner = inner;
            }
            public override Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>> Invoke(float value) {
                Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, Microsoft.FSharp.Core.FSharpFunc<float, string>>> next = this.Inner.Invoke(value);
                return new CurryClosures.CurriedStringClosure3(next);
            }
        }
    }
}
namespace VelneNix.Maths {
    using System;
    using System.Diagnostics;
    using Microsoft.FSharp.Collections;
    using Microsoft.FSharp.Core;
    using Microsoft.FSharp.Core.CompilerServices;

    [CompilationMapping(SourceConstructFlags.Module)]
    internal static partial class Musgrave {
        /// <summary>
        /// Marks the three parameters as separate curried arguments for F# callers.
        /// </summary>
        [CompilationArgumentCounts(new int[] { 1, 1, 1 })]
        internal static float[] getExponents(float octaves, float lacunarity, float h) {
            // One slot per whole octave plus one for the remainder: 2.5 octaves gives a ceiling of
            // 3 plus 1, so 4 slots, and 0 octaves gives 1 slot.
            int count = ((int) Math.Ceiling((double) octaves)) + 1;
            // Only octave counts at or below -2 make count negative; values from just below -1 up
            // to -1 give count 0 and an empty array.
            if (count < 0) {
                throw new ArgumentException(LanguagePrimitives.ErrorStrings.InputMustBeNonNegativeString, "count");
            }
            float[] exponents = new float[count];
            int index = 0;
            int last = count - 1;
            // Guards the empty case, since the do-while always runs its body once and would
            // otherwise write into a zero-length array.
            if (last >= index) {
                do {
                    // Passes count so getExponent can tell which slot is last and scale it.
                    exponents[index] = getExponent(octaves, lacunarity, h, count, index);
                    index++;
                }
                while (index != (last + 1));
            }
            return exponents;
        }

        /// <summary>
        /// Slot i holds lacunarity^(-i*h). The last slot is scaled by the fractional part of
        /// octaves, the remainder octave, so exactly 3 octaves gives [1, 0.5, 0.25, 0] for
        /// lacunarity 2 and h 1, and 2.5 octaves gives [1, 0.5, 0.25, 0.0625].
        /// </summary>
        internal static float getExponent(float octaves, float lacunarity, float h, int count, int i) {
            float weight = Scalar.Pow(lacunarity, -i * h);
            if (i == count - 1) {
                // The cast truncates toward zero, so 3.75 octaves gives 5 slots and scales slot 4
                // by 0.75: with lacunarity 2 and h 1 that is 0.0625 times 0.75, or 0.046875.
                weight = weight * (octaves - (int) octaves);
            }
            return weight;
        }
    }
}

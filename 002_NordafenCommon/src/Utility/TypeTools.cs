/*
 * Null-tolerant conversion helpers that return default(T) for a null input instead of converting
 * it.
 */
using System;

namespace Nordafen.Common.Utility
{
    public static class TypeTools
    {
        public static T NullCast<S, T>(S o) where S : T
        {
            return o != null ? (T)o : default(T);
        }

        public static T NullCast<S, T>(S o, Func<S, T> f)
        {
            return o != null ? f(o) : default(T);
        }

        public static T NullInit<S, T>(S o) where T : class, new()
        {
            // T needs a public constructor that accepts o; without one, CreateInstance throws.
            return o != null ? Activator.CreateInstance(typeof(T), o) as T : default(T);
        }
    }
}

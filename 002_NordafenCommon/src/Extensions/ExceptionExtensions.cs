/*
 * Formats an exception as its runtime type name, a colon and its message.
 */
using System;

namespace Nordafen.Common.Extensions
{
    public static class ExceptionExtensions {
        public static string TypedMessage(this Exception ex) => ex.GetType().Name + ": " + ex.Message;
    }
}

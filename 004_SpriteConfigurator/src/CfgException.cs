/*
 * An exception type carrying a message, optionally wrapping the exception that caused it.
 */
using System;

namespace SpriteConfigurator {
    public class CfgException : Exception {
        public CfgException(string message) : base(message) {
        }
        public CfgException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}

/*
 * Event argument classes that carry one or two typed values, set once in the constructor and
 * read-only from outside.
 */
using System;

namespace Nordafen.Common.Utility
{
    public class EventArgs<T> : EventArgs
    {
        public T Value { get; private set; }
        public EventArgs(T value)
        {
            Value = value;
        }
    }

    public class EventArgs<T, U> : EventArgs
    {
        public T Value1 { get; private set; }
        public U Value2 { get; private set; }

        public EventArgs(T value1, U value2)
        {
            Value1 = value1;
            Value2 = value2;
        }
    }
}

/*
 * An immutable pair of two typed values, set in the constructor. ToString prints them as "<first,
 * second>".
 */
namespace Nordafen.Common.Utility
{
    public class TTuple<T1, T2>
    {
        public T1 Value1 { get; private set; }
        public T2 Value2 { get; private set; }

        public TTuple(T1 value1, T2 value2)
        {
            Value1 = value1;
            Value2 = value2;
        }

        public override string ToString()
        {
            return string.Format("<{0}, {1}>", Value1, Value2);
        }
    }
}

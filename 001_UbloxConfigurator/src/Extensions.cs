using System;
using System.Windows.Forms;

namespace UbloxConfigurator
{
    /// <summary>
    /// Extension methods for enum types and controls.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Set or clear a flag value (enum member) on the given enum "mask".
        /// </summary>
        /// <typeparam name="T">Type for enum member (and assumed type of the value passed in).</typeparam>
        /// <param name="value">Enum mask into which to set or clear a flag.</param>
        /// <param name="flag">The flag value to be set or cleared.</param>
        /// <param name="set">The new state of the flag in the given mask.</param>
        /// <returns>The new value of the mask.</returns>
        public static T SetFlag<T>(this Enum value, T flag, bool set)
        {
            Type type = Enum.GetUnderlyingType(value.GetType());

            // Convert value param from whatever type it is to its basic type (e.g. "int")
            dynamic basicValue = Convert.ChangeType(value, type);
            // The flag is converted to the mask's underlying type, so both sides of the bitwise
            // operation match.
            dynamic basicFlag = Convert.ChangeType(flag, type);

            if (set)
                basicValue |= basicFlag;
            else
                basicValue &= ~basicFlag;

            // The combined integer is cast back to T at run time.
            return (T)basicValue;
        }

        /// <summary>
        /// Set the min and max values for the NumericUpDown control.
        /// </summary>
        public static void SetMinMax(this NumericUpDown updown, decimal min, decimal max)
        {
            // Set Minimum before Maximum. With min <= max, the final range is exactly [min, max],
            // even when the new range lies wholly above or below the old one.
            updown.Minimum = min;
            updown.Maximum = max;
        }
    }
}

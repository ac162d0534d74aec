/*
 * Extension helpers over the shared enums: reflection-based lookups between Display names and enum
 * values in both directions, and predicates that group RtkMode and AntennaModel values.
 * Configuration.AssertValid uses UsesBase, IsStandAlone and HasD9S to decide which rules apply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace PointPerfectLib
{
    public static class EnumerationExtensions
    {
        /// <summary>
        /// Only PPLog.Control is excluded from the console; every other value returns true.
        /// </summary>
        public static bool ForConsole(this PPLog log)
        {
            switch (log)
            {
                case PPLog.Control:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Scans the fields in declaration order and returns the first whose Display name or field
        /// name exactly matches name, case included. Both "Heading Base" and "HeadingBase" give
        /// RtkMode.HeadingBase, and no match throws ArgumentOutOfRangeException.
        /// </summary>
        public static T GetValueFromName<T>(this string name) where T : Enum
        {
            foreach (var field in typeof(T).GetFields())
            {
                if (Attribute.GetCustomAttribute(field,
                typeof(DisplayAttribute)) is DisplayAttribute attribute && attribute.Name == name)
                {
                    return (T)field.GetValue(null);
                }

                if (field.Name == name)
                {
                    return (T)field.GetValue(null);
                }
            }

            throw new ArgumentOutOfRangeException(nameof(name));
        }

        /// <summary>
        /// Finds the member's field by its ToString name and returns its Display name. A member
        /// without a Display attribute gives an empty string, as every StatusItemState value does.
        /// </summary>
        public static string GetDisplayValue<T>(this T value) where T : Enum
        {
            var fieldInfo = value.GetType().GetField(value.ToString());

            var attribute = Attribute.GetCustomAttribute(fieldInfo,
                typeof(DisplayAttribute), false) as DisplayAttribute;

            if (attribute == null)
            {
                return string.Empty;
            }

            return attribute.Name;
        }

        /// <summary>
        /// Follows Enum.GetNames order, which is by underlying value. For RtkMode the result is
        /// Disabled, Base, Rover, Heading Base, Heading Rover; an enum without Display attributes
        /// yields only empty strings.
        /// </summary>
        public static List<string> GetDisplayNames<T>() where T : Enum
        {
            List<string> result = new List<string>();
            var names = Enum.GetNames(typeof(T));
            foreach (var name in names)
            {
                result.Add(GetDisplayValue((T)Enum.Parse(typeof(T), name)));
            }

            return result;
        }

        public static bool UsesBase(this RtkMode mode)
        {
            return mode == RtkMode.HeadingBase || mode == RtkMode.Base;
        }

        public static bool UsesRover(this RtkMode mode)
        {
            return mode == RtkMode.HeadingRover || mode == RtkMode.Rover;
        }

        /// <summary>
        /// True for every defined mode except Disabled, that is, any base or rover.
        /// </summary>
        public static bool IsStandAlone(this RtkMode mode)
        {
            return mode == RtkMode.Base || mode == RtkMode.Rover || mode == RtkMode.HeadingBase || mode == RtkMode.HeadingRover;
        }

        /// <summary>
        /// Only TW5390 and TW5790 count; AssertValid uses this to decide whether a source other
        /// than IP is allowed.
        /// </summary>
        public static bool HasD9S(this AntennaModel model)
        {
            return model == AntennaModel.TW5390 || model == AntennaModel.TW5790;
        }

        public static bool HasImu(this AntennaModel model)
        {
            return model == AntennaModel.TW5386 || model == AntennaModel.TW5390 || model == AntennaModel.TW5790;
        }

        /// <summary>
        /// Each of the three Supports checks below is just the negation of this, so only TW5387 is
        /// excluded from them.
        /// </summary>
        public static bool IsEvlaLio(this AntennaModel model)
        {
            return model == AntennaModel.TW5387;
        }

        public static bool SupportsPointPerfect(this AntennaModel model)
        {
            return !(model.IsEvlaLio());
        }

        public static bool SupportsNtrip(this AntennaModel model)
        {
            return !(model.IsEvlaLio());
        }

        public static bool SupportsRtk(this AntennaModel model)
        {
            return !(model.IsEvlaLio());
        }

        /// <summary>
        /// False only for Rover and HeadingRover; Disabled and both base modes return true.
        /// </summary>
        public static bool CanUsePointPerfect(this RtkMode rtkMode)
        {
            return rtkMode != RtkMode.Rover && rtkMode != RtkMode.HeadingRover;
        }
    }
}

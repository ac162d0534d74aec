/*
 * Lets enum fields carry display text through an attribute and reads it back, falling back to the
 * field name. It also turns every value of an enum type into key/description pairs and binds them
 * to a WinForms ComboBox.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace Nordafen.Common.Utility
{
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Field, AllowMultiple = false)]
    public sealed class EnumDescriptionAttribute : Attribute
    {
        private string _description;

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnumDescriptionAttribute"/> class.
        /// </summary>
        /// <param name="description">The description.</param>
        public EnumDescriptionAttribute(string description)
        {
            _description = description;
        }

    }

    public static class EnumHelper
    {
        public static string GetDescription(Enum value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string description = value.ToString();
            // The field is looked up by the name ToString returns; only the first matching
            // attribute is used, and a field without one yields its name.
            FieldInfo fieldInfo = value.GetType().GetField(description);
            EnumDescriptionAttribute[] attributes = (EnumDescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(EnumDescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                description = attributes[0].Description;
            }

            return description;
        }
        public static IList ToList(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            ArrayList list = new ArrayList();
            Array enumValues = Enum.GetValues(type);

            // Pairs follow the order Enum.GetValues returns, which is sorted by the underlying
            // value.
            foreach (Enum value in enumValues)
            {
                list.Add(new KeyValuePair<Enum, string>(value, GetDescription(value)));
            }

            return list;
        }
        public static void InitializeComboBox(Type type, ComboBox comboBox)
        {
            comboBox.DataSource = ToList(type);
            // The ComboBox shows each pair's Value, the description, and SelectedValue returns its
            // Key, the enum value itself.
            comboBox.DisplayMember = "Value";
            comboBox.ValueMember = "Key";
        }
    }
}

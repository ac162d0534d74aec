/*
 * Models a tab that can be popped out into its own window. PopTabSettings holds whether the tab is
 * popped, its window state and its bounds, and it is stored in settings as one comma-separated
 * string through TabStateConverter. PopTabPage tracks one hosted control with its name and pop
 * state. It copies name and state changes onto its label, raises change events, and points its
 * FormRestorer at whichever container form it is given.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Nordafen.Common.GUI;
using Nordafen.Common.Utility;

using Padding = System.Windows.Forms.Padding;
using EventArgs = System.EventArgs;

namespace Nordafen.Common.Controls
{
    #region PopTabSettings Classes

    /// <summary>
    /// Round-trips PopTabSettings as six comma-separated fields in this order: IsPopped, window
    /// state as an integer, Left, Top, Width, Height.
    /// </summary>
    public class TabStateConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only string targets are handled here; the value is expected to be a PopTabSettings.
            if (destinationType == typeof(string))
            {
                var tabSettings = value as PopTabSettings;
                return "{0},{1},{2},{3},{4},{5}".F(
                    tabSettings.IsPopped,
                    (int)tabSettings.WindowState,
                    tabSettings.Bounds.Left,
                    tabSettings.Bounds.Top,
                    tabSettings.Bounds.Width,
                    tabSettings.Bounds.Height);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Reads fields 0 to 5 and ignores any extras. Too few fields or a bad value is
                // rethrown as a plain Exception naming the input. Example: "False,0,10,20,800,600"
                // gives not popped, state 0, and a rectangle at (10,20) sized 800 by 600.
                try
                {
                    var p = ((string)value).Split(',');
                    return new PopTabSettings()
                    {
                        IsPopped = bool.Parse(p[0]),
                        WindowState = (FormWindowState)int.Parse(p[1]),
                        Bounds = new Rectangle(int.Parse(p[2]), int.Parse(p[3]), int.Parse(p[4]), int.Parse(p[5]))
                    };
                }
                catch
                {
                    throw new Exception("Cannot Convert '{0}' to Tab State".F(value.ToString()));
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// These attributes make application settings store the class as a single string through
    /// TabStateConverter.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(TabStateConverter))]
    [System.Configuration.SettingsSerializeAs(System.Configuration.SettingsSerializeAs.String)]
    public class PopTabSettings
    {
        public bool IsPopped { get; set; }
        public FormWindowState WindowState { get; set; }
        public Rectangle Bounds { get; set; }
    }

    #endregion


    #region PopTabPage

    public class PopTabPage
    {
        #region.ctor


        /// <summary>
        /// Starts Hidden and gets its own FormRestorer; the label and container are attached later
        /// through internal setters.
        /// </summary>
        public PopTabPage(string name, Control control)
        {
            _name = name;
            _control = control;
            PopState = PopState.Hidden;
            Restorer = new FormRestorer();
        }

        #endregion

        #region Public Events

        public event EventHandler NameChanged;
        public event EventHandler PopStateChanged;

        #endregion

        #region Private Fields

        private string _name;
        private Control _control;
        private PopState _popState;
        private PopTabLabel _label;
        private PoppedTabPageContainer _container;

        #endregion

        #region Public Properties

        /// <summary>
        /// Assigning a different name updates the attached label, if any, then raises NameChanged;
        /// assigning the same name does nothing.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    if (_label != null)
                        _label.Name = value;
                    if (NameChanged != null)
                        NameChanged(this, EventArgs.Empty);
                }
            }
        }
        public Control Control { get { return _control; } }

        /// <summary>
        /// On a change the setter updates the label and raises PopStateChanged. Control visibility
        /// is set on every assignment, even an unchanged one, so the control is hidden only in the
        /// Hidden state.
        /// </summary>
        public PopState PopState
        {
            get { return _popState; }
            internal set
            {
                if (_popState != value)
                {
                    _popState = value;
                    _label.PopState = value;
                    if (PopStateChanged != null)
                        PopStateChanged(this, EventArgs.Empty);
                }

                _control.Visible = value != PopState.Hidden;
            }
        }

        /// <summary>
        /// True only for Popped; any other state that is not Hidden still counts as not popped.
        /// </summary>
        public bool IsPopped { get { return _popState == PopState.Popped; } }

        public PopTabLabel Label
        {
            get { return _label; }
            internal set { _label = value;}
        }
        public FormRestorer Restorer { get; private set; }

        /// <summary>
        /// Assigning a container also hands it to the Restorer; assigning null clears the field but
        /// leaves the Restorer's form unchanged.
        /// </summary>
        internal PoppedTabPageContainer Container
        {
            get { return _container; }
            set
            {
                _container = value;
                if(value != null)
                    Restorer.Form = value;
            }
            
        }
        public bool WantsToBePopped { get; set; }


        #endregion
    }

    #endregion
}

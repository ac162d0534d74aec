using System.Drawing;
using System.Windows.Forms;
using Nordafen.Ublox.Protocol;

namespace UbloxConfigurator.Controls
{
    /// <summary>
    /// One group of receiver settings on the Config tab: its title above the fields, sized to
    /// the fields that the derived control docks below it.
    /// </summary>
    public abstract class CfgGroupBase : UserControl
    {
        protected CfgGroupBase(UBClassID classID, string title)
        {
            ClassID = classID;
            Title = title;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(new Label
            {
                Text = title,
                Dock = DockStyle.Top,
                Height = 40,
                TextAlign = ContentAlignment.BottomLeft,
                Font = new Font(Font.FontFamily, 12F, FontStyle.Bold),
            });
        }

        public UBClassID ClassID { get; }

        public string Title { get; }

        /// <summary>
        /// Shows the values of this group from ps.
        /// </summary>
        public abstract void SetControlValues(ParamSet ps);

        /// <summary>
        /// Writes the shown values into ps; throws when a value is not acceptable.
        /// </summary>
        public abstract void GetControlValues(ParamSet ps);
    }
}

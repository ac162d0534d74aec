using System.Drawing;
using System.Windows.Forms;
using PointPerfectLib;

namespace PointPerfectViewer
{
    /// <summary>
    /// One line of the status panel: a colour mark for the state, the title and the description.
    /// </summary>
    public class StatusItem : UserControl
    {
        private readonly Panel _mark = new Panel { Dock = DockStyle.Left, Width = 8 };
        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 20, Font = new Font(AC.DefaultFont.FontFamily, 10F, FontStyle.Bold), Padding = new Padding(6, 2, 0, 0) };
        private readonly Label _description = new Label { Dock = DockStyle.Fill, Padding = new Padding(6, 0, 0, 0), Font = AC.DefaultFont };
        private StatusItemState _state;

        public StatusItem(StatusItemData data)
        {
            ID = data.ID;
            Height = 48;
            BackColor = Color.White;
            Padding = new Padding(0, 2, 0, 2);
            // Docked controls are laid out from the last added to the first. _mark takes the left
            // edge, _title takes the top of what is left, and _description fills the rest, so this
            // order matters.
            Controls.Add(_description);
            Controls.Add(_title);
            Controls.Add(_mark);
            DisplayName = data.Title;
            Description = data.Description;
            // State is set through the property so that the mark gets its colour from the start.
            State = data.State;
        }

        public int ID { get; }

        public string DisplayName { set => _title.Text = value; }

        public string Description { get => _description.Text; set => _description.Text = value; }

        public StatusItemState State
        {
            get => _state;
            set
            {
                _state = value;
                switch (value)
                {
                    case StatusItemState.Good: _mark.BackColor = Color.ForestGreen; break;
                    case StatusItemState.Bad: _mark.BackColor = AC.WarningColor; break;
                    case StatusItemState.Warning: _mark.BackColor = Color.Orange; break;
                    case StatusItemState.Info: _mark.BackColor = AC.PrimaryColor; break;
                    // Any other value, including a number with no named member, shows grey.
                    default: _mark.BackColor = Color.LightGray; break;
                }
            }
        }
    }
}

/*
 * Header for one tab: a bordered text label plus a pop button. Clicks on either are re-raised as
 * DisplayClicked or PopClicked with this label as sender, so the owner can find the matching page
 * by reference. PopState drives the background colour and the button image. Hovering tints the
 * header, and leaving restores the colours for the stored state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
	public partial class PopTabLabel : UserControl
	{
		public event EventHandler DisplayClicked;
		public event EventHandler PopClicked;

		private PopState _popState = PopState.Hidden;

		public PopTabLabel()
		{
			InitializeComponent();

			_label.Click += OnDisplayClicked;
			_label.MouseEnter += OnMouseEnter;
			_label.MouseLeave += OnMouseLeave;
			_popButton.Click += OnPopClicked;
		}

		/// <summary>
		/// The sender is this control rather than the inner button, because PopTabControl looks
		/// pages up by their Label.
		/// </summary>
		private void OnPopClicked(object sender, EventArgs e)
		{
			if (PopClicked != null)
				PopClicked(this, EventArgs.Empty);
		}

		private void OnDisplayClicked(object sender, EventArgs e)
		{
			if (DisplayClicked != null)
				DisplayClicked(this, EventArgs.Empty);
		}

		public override string Text
		{
			get
			{
				return _label.Text;
			}
			set
			{
				_label.Text = value;
			}
		}

		public PopState PopState
		{
			get
			{
				return _popState;
			}
			// Every assignment restyles, even when the value is unchanged.
			internal set
			{
				_popState = value;
				SetStyles(value);
			}
		}

		private void SetStyles(PopState popState)
		{
			this.BackColor = GetBackColour(popState);
			_popButton.Image = popState == PopState.Popped ? Properties.Resources.Contract : Properties.Resources.Expand;
		}

		/// <summary>
		/// Any value the switch does not list falls back to white.
		/// </summary>
		private static Color GetBackColour(PopState popState)
		{
			switch (popState)
			{
				case PopState.Hidden:
					return Color.White;
				case PopState.Selected:
					return Color.LightBlue;
				case PopState.Popped:
					return Color.WhiteSmoke;
			}

			return Color.White;
		}

		/// <summary>
		/// Restores the colours for the stored state, undoing the hover colour.
		/// </summary>
		private void OnMouseLeave(object sender, EventArgs e)
		{
			SetStyles(_popState);
		}

		private void OnMouseEnter(object sender, EventArgs e)
		{
			this.BackColor = Color.Azure;
		}
	}
}

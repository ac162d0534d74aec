using System;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
	public class PopTabPage
	{
		private string _name;
		private Control _control;

		/// <summary>
		/// The name of the tab page
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				if (_name != value)
				{
					_name = value;
					if (NameChanged != null)
						NameChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The actual contents as controls
		/// </summary>
		public Control Control
		{
			get
			{
				return _control;
			}
		}

		/// <summary>
		/// The current popped state of the tab page
		/// </summary>
		private PopState _popState;
		public PopState PopState
		{
			get
			{
				return _popState;
			}
			internal set
			{
				if (_popState != value)
				{
					_popState = value;
					Label.PopState = value;
					if (PopStateChanged != null)
						PopStateChanged(this, EventArgs.Empty);
				}

				// The control is visible only while Selected. Visibility is applied even when the
				// state did not change.
				_control.Visible = value != PopState.Hidden && value != PopState.Popped;
			}
		}

		/// <summary>
		/// Convenience back to PopControl's label list
		/// </summary>
		public PopTabLabel Label { get; set; }

		/// <summary>
		/// Convenience back to PopControl's tab page container
		/// </summary>
		internal PoppedTabPageContainer Container { get; set; }

		/// <summary>
		/// Indicates if this tab is popped from the PopTabControl
		/// </summary>
		public bool IsPopped
		{
			get
			{
				return _popState == PopState.Popped;
			}
		}

		/// <summary>
		/// Saves the RestoreBounds of the popped tab container for persistence
		/// </summary>
		public FormRestorer Restorer
		{
			get;
			private set;
		}

		/// <summary>
		/// Raised when the name is changed
		/// </summary>
		public event EventHandler NameChanged;

		/// <summary>
		/// Raised when the popped state is changed
		/// </summary>
		public event EventHandler PopStateChanged;

		/// <summary>
		/// This does not pop the tab. It only records WantsToBePopped, which InsertTabPage acts on,
		/// so apply settings before inserting.
		/// </summary>
		public void ApplySettings(PopTabSettings settings)
		{
			Restorer.RestoreTo(settings.WindowState, settings.Bounds);
			WantsToBePopped = settings.IsPopped;
		}

		public PopTabSettings GetSettings()
		{
			PopTabSettings settings = new PopTabSettings();
			settings.Bounds = Restorer.Bounds;
			settings.WindowState = Restorer.State;
			// Records the state at the time of the call, so a tab docked now is saved as not
			// popped.
			settings.IsPopped = IsPopped;

			return settings;
		}

		public PopTabPage(string name, Control control)
		{
			_name = name;
			_control = control;
			// _control must be assigned first because the PopState setter changes its visibility,
			// so the control starts hidden.
			PopState = PopState.Hidden;
			Restorer = new FormRestorer();
		}

		public bool WantsToBePopped { get; set; }

		public override string ToString()
		{
			return base.ToString() + " " + Name;
		}
	}
}

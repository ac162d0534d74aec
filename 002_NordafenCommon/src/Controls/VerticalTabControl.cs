/*
 * Tabs listed as items of a VerticalMenu instead of a header strip. VTab holds a page's control,
 * state, restore settings, menu item and pop command. VTabManager registers each tab in the menu
 * with Close and pop commands, docks its control into Container, and moves it between Hidden,
 * Selected and Popped. VTabPoppedContainer is the window for a popped tab. Closing that window
 * returns the control to Container and selects the tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
	public class VTab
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
		/// <summary>
		/// The control is hidden only in the Hidden state, so it stays visible inside its popped
		/// window. PopStateChanged fires only on a real change, but visibility is applied every
		/// time.
		/// </summary>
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
					if (PopStateChanged != null)
						PopStateChanged(this, EventArgs.Empty);
				}

				_control.Visible = value != PopState.Hidden;
			}
		}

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
		public Utility.FormRestorer Restorer
		{
			get;
			private set;
		}

		private Form _poppedContainer;
		internal Form PoppedContainer
		{
			get
			{
				return _poppedContainer;
			}
			// A non-null window is handed to Restorer.Form. Setting null leaves Restorer.Form
			// unchanged.
			set
			{
				_poppedContainer = value;
				if (value != null)
					Restorer.Form = value;
			}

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
		/// Popping is not done here. AddTab pops a tab whose WantsToBePopped is set, so settings
		/// must be applied before the tab is added.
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
			settings.IsPopped = IsPopped;

			return settings;
		}

		/// <summary>
		/// removable decides whether AddTab gives the menu item a Close command.
		/// </summary>
		public VTab(string name, Control control, bool removable)
		{
			_name = name;
			_control = control;
			Removable = removable;
			PopState = PopState.Hidden;
			Restorer = new Utility.FormRestorer();
		}

		public bool WantsToBePopped { get; set; }

		public bool Removable { get; private set; }

		public VerticalMenuItem MenuItem { get; set; }

		public VerticalMenuItemCommand PopCommand { get; set; }

		public override string ToString()
		{
			return base.ToString() + " " + Name;
		}
	}

	public class VTabManager
	{
		public IEnumerable<VTab> Tabs
		{
			get
			{
				return _tabs;
			}
		}

		public IEnumerable<VTab> PoppedTabs
		{
			get
			{
				return _tabs.Where(x => x.PopState == PopState.Popped);
			}
		}

		public string AppName { get; private set; }

		public VerticalMenu Menu { get; private set; }

		public Control Container { get; private set; }

		public VTab SelectedTab
		{
			get
			{
				return _tabs.FirstOrDefault(x => x.PopState == PopState.Selected);
			}
			// The value must have a MenuItem, which AddTab assigns, because its menu item is
			// selected. Assigning the current tab does nothing. Selected is raised with the new
			// tab or null.
			set
			{
				VTab current = SelectedTab;

				if (current == value)
					return;

				if (current != null)
					current.PopState = PopState.Hidden;

				if (value != null)
				{
					value.PopState = PopState.Selected;
					value.MenuItem.Select();
				}

				if (Selected != null)
					Selected(this, new Utility.EventArgs<VTab>(value));
			}
		}

		private List<VTab> _tabs = new List<VTab>();

		public VTabManager(string appName, VerticalMenu menu, Control container)
		{
			AppName = appName;
			Menu = menu;
			Container = container;
		}

		public event EventHandler<Utility.EventArgs<VTab>> Selected;

		public void AddTab(VTab tab)
		{
			AddTab(tab, null);
		}

		/// <summary>
		/// Duplicates are ignored. parentMenuItem is passed straight to Menu.AddMenuItem. Selecting
		/// the menu item displays the tab.
		/// </summary>
		public void AddTab(VTab tab, VerticalMenuItem parentMenuItem)
		{
			if (_tabs.Contains(tab))
				return;

			VerticalMenuItem item = new VerticalMenuItem(tab.Name);
			item.Selectable = true;
			item.Selected += (s, e) => DisplayTab(tab);

			if (tab.Removable)
			{
				item.AddCommand( new VerticalMenuItemCommand("Close", Properties.Resources.close_small, () => CloseRequested(tab)));
			}

			var popCommand = new VerticalMenuItemCommand("Open in new window", Properties.Resources.pop_out, () => PopRequested(tab));
			item.AddCommand(popCommand);
			tab.PopCommand = popCommand;

			Menu.AddMenuItem(item, parentMenuItem, false);
			tab.MenuItem = item;

			tab.PopState = PopState.Hidden;
			tab.Control.Dock = DockStyle.Fill;
			Container.Controls.Add(tab.Control);

			// The tab is added to the list before popping, because PopTab ignores tabs not in the
			// list.
			_tabs.Add(tab);

			// A tab restored as popped is not selected. If it is the first tab, nothing ends up
			// selected, because PopTab finds no docked tab.
			if (tab.WantsToBePopped)   // it was popped before
				PopTab(tab);
			else if (SelectedTab == null)
				SelectedTab = tab;
		}

		/// <summary>
		/// In the popped branch, UnpopTab closes the window, and HandlePoppedClosing selects the
		/// removed tab, so the previous selection is restored afterwards. The tab's control is
		/// disposed, so the tab cannot be added again.
		/// </summary>
		public void RemoveTab(VTab tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (tab.PopState == PopState.Selected)
				SelectedTab = _tabs.FirstOrDefault(x => x.PopState == PopState.Hidden);
			else if (tab.PopState == PopState.Popped)
			{
				VTab previous = SelectedTab;
				UnpopTab(tab);
				SelectedTab = previous;
			}

			_tabs.Remove(tab);
			Container.Controls.Remove(tab.Control);
			Menu.RemoveMenuItem(tab.MenuItem);
			tab.Control.Dispose();
		}

		private void CloseRequested(VTab tab)
		{
			RemoveTab(tab);
		}

		private void PopRequested(VTab tab)
		{
			if (tab.IsPopped)
				UnpopTab(tab);
			else
				PopTab(tab);
		}

		public void PopTab(VTab tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (tab.IsPopped)
				return;

			// The form holding Container supplies the MDI parent, icon and icon visibility for the
			// new window.
			Form container = Container.FindForm();

			VTabPoppedContainer poppedContainer = new VTabPoppedContainer(tab);
			poppedContainer.MdiParent = container.MdiParent;
			poppedContainer.Icon = container.Icon;
			poppedContainer.ShowIcon = container.ShowIcon;
			poppedContainer.Text = string.IsNullOrEmpty(AppName) ? tab.Name : string.Format("{0}: {1}", AppName, tab.Name);

			tab.PoppedContainer = poppedContainer;

			tab.PopState = PopState.Popped;

			// The handler is attached before Show, so every way of closing the window goes through
			// HandlePoppedClosing.
			poppedContainer.FormClosing += (e, s) => HandlePoppedClosing(tab);		
			poppedContainer.Show();

			tab.PopCommand.Image = Properties.Resources.pop_in;

			// If the popped tab was the selected one, selection moves to the first docked tab, or
			// to none.
			if (SelectedTab == null)
				SelectedTab = _tabs.FirstOrDefault(x => !x.IsPopped);
		}

		public void UnpopTab(VTab tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (!tab.IsPopped || tab.PoppedContainer == null)
				return;

			// Close raises FormClosing first, so HandlePoppedClosing has already restored and
			// selected the tab before the image is reset here.
			tab.PoppedContainer.Close();
			tab.PopCommand.Image = Properties.Resources.pop_out;
		}

		/// <summary>
		/// Runs whether UnpopTab or the user closes the window. Re-adding the control to Container
		/// takes it out of the closing form, so it is not disposed with that form. Selecting the
		/// tab moves it from Popped to Selected.
		/// </summary>
		private void HandlePoppedClosing(VTab tab)
		{
			// Make sure the tabpage was part of this manager
			if (!_tabs.Contains(tab))
				return;

			Container.Controls.Add(tab.Control);
			tab.PoppedContainer = null;

			tab.PopCommand.Image = Properties.Resources.pop_out;

			SelectedTab = tab;
		}

		/// <summary>
		/// There is no membership check here. A tab not in the list would reach the SelectedTab
		/// setter.
		/// </summary>
		public void DisplayTab(VTab tab)
		{
			if (tab.IsPopped)
			{
				if (tab.PoppedContainer != null)
					tab.PoppedContainer.Activate();
			}
			else
			{
				SelectedTab = tab;
			}
		}
	}

	/// <summary>
	/// Window that hosts a popped VTab's control, with its layout set up in code inside the class.
	/// </summary>
	public class VTabPoppedContainer : Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public VTabPoppedContainer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Adding the control takes it out of Container. Docking makes it fill the window.
		/// </summary>
		public VTabPoppedContainer(VTab tab)
		{
			InitializeComponent();
			Text = tab.Name;
			Controls.Add(tab.Control);
			tab.Control.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// VTabPoppedContainer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(550, 475);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PoppedTabPageContainer";
			this.ShowIcon = false;
			this.Text = "Name";
			this.ResumeLayout(false);

		}

	}
}

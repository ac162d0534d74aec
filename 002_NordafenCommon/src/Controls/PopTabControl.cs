/*
 * Shows a strip of clickable tab headers above a shared container, and lets a tab be popped out
 * into its own window and brought back. Each PopTabPage gets a PopTabLabel in the flow header
 * panel, and its control is docked into TabContainer, which must be set before any tab is
 * inserted. The labels' click events come back here and are matched to pages by label reference.
 * Popping creates a PoppedTabPageContainer. Closing that window, whether the user does it or
 * UnPopTabPage does, returns the control and selects the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
	public partial class PopTabControl : UserControl
	{
		public IEnumerable<PopTabPage> Tabs
		{
			get
			{
				return _tabs;
			}
		}

		public string AppName { get; set; }

		public Control TabContainer { get; set; }

		/// <summary>
		/// The getter returns the first page in the Selected state. The setter does nothing if the
		/// value is already current. Otherwise it demotes the current page to Hidden, promotes the
		/// new one, and then raises Selected with the new page, which may be null.
		/// </summary>
		public PopTabPage SelectedTab
		{
			get
			{
				return _tabs.FirstOrDefault(x => x.PopState == PopState.Selected);
			}
			private set
			{
				PopTabPage current = SelectedTab;

				if (current == value)
					return;

				if (current != null)
					current.PopState = PopState.Hidden;

				if (value != null)
					value.PopState = PopState.Selected;

				if (Selected != null)
					Selected(this, new EventArgs<PopTabPage>(value));
			}
		}

		public IEnumerable<PopTabPage> PoppedTabPages
		{
			get
			{
				return _tabs.Where(x => x.PopState == PopState.Popped);
			}
		}

		private List<PopTabPage> _tabs = new List<PopTabPage>();

		public PopTabControl()
		{
			InitializeComponent();
		}

		public event EventHandler<EventArgs<PopTabPage>> Selected;

		/// <summary>
		/// A page that is already present is ignored. The index must lie between 0 and the tab
		/// count, as List.Insert requires. SetChildIndex moves the label from the end of the flow
		/// to the same position, so header order matches list order.
		/// </summary>
		public void InsertTabPage(PopTabPage tab, int index)
		{
			if (_tabs.Contains(tab))
				return;

			var label = new PopTabLabel();
			label.Text = tab.Name;
			label.DisplayClicked += OnDisplayClicked;
			label.PopClicked += OnPopClicked;

			tab.Label = label;
			tab.PopState = PopState.Hidden;
			tab.Control.Dock = DockStyle.Fill;
			TabContainer.Controls.Add(tab.Control);
			tab.Control.SendToBack();

			_headerPanel.Controls.Add(label);
			_headerPanel.Controls.SetChildIndex(label, index);
			_tabs.Insert(index, tab);

			// The first inserted page becomes selected. A page restored with WantsToBePopped is
			// then popped at once, and PopTabPage passes the selection on.
			if (SelectedTab == null)
				SelectedTab = tab;

			if (tab.WantsToBePopped)   // it was popped before
				this.PopTabPage(tab);
		}

		public void AddTabPage(PopTabPage tab)
		{
			InsertTabPage(tab, _tabs.Count);
		}

		/// <summary>
		/// Returns false for an unknown page. A removed Selected page hands selection to the first
		/// Hidden page, or to none. For a Popped page, closing its window runs OnContainerClosing,
		/// which selects the removed page, so the earlier selection is reassigned afterwards.
		/// </summary>
		public bool RemoveTabPage(PopTabPage tab)
		{
			if (!_tabs.Contains(tab))
				return false;

			if (tab.PopState == PopState.Selected)
				SelectedTab = _tabs.FirstOrDefault(x => x.PopState == PopState.Hidden);
			else if (tab.PopState == PopState.Popped)
			{
				PopTabPage selected = SelectedTab;
				UnPopTabPage(tab);
				SelectedTab = selected;
			}

			_tabs.Remove(tab);
			_headerPanel.Controls.Remove(tab.Label);
			TabContainer.Controls.Remove(tab.Control);

			return true;
		}

		public int IndexOf(PopTabPage tabPage)
		{
			return _tabs.IndexOf(tabPage);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Draws the bottom border one pixel above Height, so it stays inside the client area.
			e.Graphics.DrawLine(Pens.Black, 0, Height - 1, Width, Height - 1);
		}

		private void OnDisplayClicked(object sender, EventArgs e)
		{
			PopTabPage tabPage = GetTabPage(sender as PopTabLabel);

			if (tabPage != null)
				DisplayTabPage(tabPage);
		}

		private void OnPopClicked(object sender, EventArgs e)
		{
			PopTabPage tabPage = GetTabPage(sender as PopTabLabel);

			if (tabPage != null)
			{
				// The same button toggles: it pops a docked page and brings back a popped one.
				if (tabPage.IsPopped)
					UnPopTabPage(tabPage);
				else
					PopTabPage(tabPage);
			}
		}

		/// <summary>
		/// A popped page's window is brought to the front, and any other page becomes the selected
		/// one.
		/// </summary>
		public void DisplayTabPage(PopTabPage tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (tab.IsPopped)
			{
				if (tab.Container != null)
					tab.Container.Activate();
			}
			else
			{
				SelectedTab = tab;
			}
		}

		public void PopTabPage(PopTabPage tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (tab.IsPopped)
				return;

			// The container constructor adds the page's control to the new window, which takes it
			// out of TabContainer.
			tab.Container = new PoppedTabPageContainer(tab);
			tab.Container.MdiParent = this.ParentForm.MdiParent;	// Assume the windows form that this control is in is an MDI child!!!
			tab.Container.Icon = this.ParentForm.Icon;
			tab.Container.ShowIcon = this.ParentForm.ShowIcon;
			tab.Container.Text = string.IsNullOrEmpty(AppName) ? tab.Name : string.Format("{0}: {1}", AppName, tab.Name);
			tab.Container.FormClosing += OnContainerClosing;

			tab.Container.Show();

			tab.PopState = PopState.Popped;

			// If the popped page was the selected one, selection moves to the first page still
			// docked, or to none.
			if (SelectedTab == null)
				SelectedTab = _tabs.FirstOrDefault(x => !x.IsPopped);
		}

		public void UnPopTabPage(PopTabPage tab)
		{
			if (!_tabs.Contains(tab))
				return;

			if (!tab.IsPopped || tab.Container == null)
				return;

			// Close raises FormClosing, and OnContainerClosing then restores the control and the
			// state.
			tab.Container.Close();
		}

		/// <summary>
		/// Also runs when the user closes the window. Re-adding the control to TabContainer pulls
		/// it out of the closing form, so it is not disposed along with that window.
		/// </summary>
		private void OnContainerClosing(object sender, FormClosingEventArgs e)
		{
			// Find the tabpage that was popped
			PopTabPage tab = _tabs.FirstOrDefault(x => x.Container == (sender as PoppedTabPageContainer));

			if (tab == null)
				return;

			TabContainer.Controls.Add(tab.Control);
			tab.Container = null;

			// The setter moves the page from Popped to Selected and demotes the previously
			// selected page to Hidden.
			SelectedTab = tab;
		}

		private PopTabPage GetTabPage(PopTabLabel label)
		{
			return _tabs.FirstOrDefault(x => x.Label == label);
		}
	}
}

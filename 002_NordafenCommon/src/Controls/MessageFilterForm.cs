/*
 * A modal dialog that lists every filter in a checked list box, labelled through the caller's
 * function, with the enabled filters pre-checked. After it closes, EnabledFilters yields the
 * checked values, which the caller copies on OK. The constructor also sizes the form to fit the
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.GUI;

namespace Nordafen.Common.Controls
{
    public partial class MessageFilterForm : PopupForm
    {
        /// <summary>
        /// Pairs a filter with its label; ToString supplies the text the list box displays.
        /// </summary>
        class ItemWrapper
        {
            public string Description { get; private set; }
            public object Value { get; private set; }
            public ItemWrapper(object value, string description)
            {
                Value = value;
                Description = description;
            }
            public override string ToString()
            {
                return Description;
            }
        }

        /// <summary>
        /// The getter is lazy: it reads check states when enumerated, in list order. The setter
        /// checks each row whose value is in the given sequence and unchecks all others.
        /// </summary>
        public IEnumerable<object> EnabledFilters {
            get { 
                for (int i = 0; i < _listBox.Items.Count; i++)
                    if (_listBox.GetItemChecked(i)) 
                        yield return (_listBox.Items[i] as ItemWrapper).Value;
            }

            set {

                for (int i = 0; i < _listBox.Items.Count; i++)
                    _listBox.SetItemChecked(i, value.Contains((_listBox.Items[i] as ItemWrapper).Value));
            }
        }
        public MessageFilterForm()
        {
            InitializeComponent();
        }

        public MessageFilterForm(IEnumerable<object> allFilters, IEnumerable<object> enabledFilters, Func<object, string> filterToString)
        {
            InitializeComponent();

            _listBox.Items.Clear();
            foreach (var filter in allFilters)
                _listBox.Items.Add(new ItemWrapper(filter, filterToString(filter)));

            EnabledFilters = enabledFilters;

            // resize to appropriate size
            var itemRec = _listBox.GetItemRectangle(0);
            // The window keeps its space outside the list and gives the list item height times
            // count, capped at 500 pixels. Example: 20 items of 15 pixels give 300; 40 items give
            // 500.
            var formPadding = (Height - _listBox.Height);
            var maxHeight = Math.Min(500, _listBox.GetItemHeight(0) * _listBox.Items.Count);
            Height = maxHeight + formPadding;
        }
    }
}

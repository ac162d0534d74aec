/*
 * A typed wrapper over a WinForms ComboBox. Each value is stored in a private item together with a
 * display name produced by the constructor's delegate, and the box shows that Name property.
 * Methods add, remove and replace entries and read or set the selection by value, comparing with
 * Equals. Most reads cast every item back to the private item type, so items should only be added
 * through this wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public class SmartComboBox<TValue>
    {
        private class ComboBoxItem<TValue2>
        {
            private string _name;
            private TValue2 _value;

            public string Name
            {
                get
                {
                    return _name;
                }
            }

            public TValue2 Value
            {
                get
                {
                    return _value;
                }
            }

            public ComboBoxItem(TValue2 value, string name)
            {
                _value = value;
                _name = name;
            }
        }

        private Func<TValue, string> _nameDelegate;
        private ComboBox _box;

        public ComboBox ComboBox
        {
            get
            {
                return _box;
            }
        }

        public SmartComboBox(ComboBox box, Func<TValue, string> nameDelegate)
        {
            _box = box;
            // These name the private item's properties, so the list displays Name.
            _box.ValueMember = "Value";
            _box.DisplayMember = "Name";
            _nameDelegate = nameDelegate;
        }

        public IEnumerable<TValue> Entries
        {
            get
            {
                return _box.Items.Cast<ComboBoxItem<TValue>>().Select(wrapper => wrapper.Value);
            }
        }

        public void ClearEntries()
        {
            _box.Items.Clear();
        }

        public void AddEntry(TValue value)
        {
            // The name is computed once, when the entry is added, and is not refreshed later.
            _box.Items.Add(new ComboBoxItem<TValue>(value, _nameDelegate(value)));
        }

        public void ReplaceEntries(IEnumerable<TValue> values)
        {
            // The selected value is saved and reselected if it is still present. With no prior
            // selection, default(TValue) is saved, so an entry equal to it, such as 0 for int,
            // becomes selected.
            var selection = GetSelection();
            ClearEntries();
            AddMAny(values);
            SetSelection(selection);
        }

        public void ReplaceEntries(params TValue[] many)
        {
            ReplaceEntries(many.ToList());
        }

        public void RemoveEntry(TValue value)
        {
            // The items are copied to a list before removing, so the collection is not changed
            // while it is enumerated. Only the first equal entry is removed.
            foreach (var comboBoxItem in _box.Items.Cast<ComboBoxItem<TValue>>().ToList())
            {
                if (comboBoxItem.Value.Equals(value))
                {
                    _box.Items.Remove(comboBoxItem);
                    break;
                }
            }
        }

        public void AddMAny(IEnumerable<TValue> many)
        {
            foreach (var value in many)
                AddEntry(value);
        }

        public void AddMAny(params TValue[] many)
        {
            AddMAny(many.ToList());
        }

        /// <summary>
        /// An out-of-range index, or an item of another type, returns default(TValue) instead of
        /// throwing.
        /// </summary>
        public TValue GetValueFromIndex(int ix)
        {
            try
            {
                var item = _box.Items[ix] as ComboBoxItem<TValue>;
                return item.Value;
            }
            catch
            {
                return default(TValue);
            }
        }

        /// <summary>
        /// With no selection this returns default(TValue), which looks the same as a selected
        /// default entry; HasSelection tells the two apart.
        /// </summary>
        public TValue GetSelection()
        {
            var sel = _box.SelectedItem;

            if (sel is ComboBoxItem<TValue>)
                return (sel as ComboBoxItem<TValue>).Value;
            else
                return default(TValue);
        }

        public void SetSelection(TValue value)
        {
            foreach (var item in _box.Items)
            {
                // The first matching entry wins. If nothing matches, the current selection is left
                // unchanged.
                if ((item as ComboBoxItem<TValue>).Value.Equals(value))
                {
                    _box.SelectedItem = item;
                    return;
                }
            }
        }

        public bool HasSelection
        {
            get
            {
                return _box.SelectedItem is ComboBoxItem<TValue>;
            }
        }
    }
}

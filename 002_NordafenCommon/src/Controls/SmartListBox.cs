/*
 * A typed wrapper over a CheckedListBox. Values are wrapped with a description from the
 * constructor's delegate and shown through ToString. The checked state is read and written by
 * value. SetItems rebuilds the list and keeps the checks on values that remain.
 */
using System.Linq;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace Nordafen.Common.Controls
{
    public class SmartListBox<TValue>
    {
        private class ListBoxItem<TValue2>
        {
            public TValue2 Value { get; private set; }
            public string Description { get; private set; }

            public ListBoxItem(TValue2 value, string description)
            {
                Value = value;
                Description = description;
            }

            /// <summary>
            /// The box shows each item through ToString, so this decides the visible text.
            /// </summary>
            public override string ToString()
            {
                return Description;
            }
        }

        public Func<TValue, string> DescriptionDelegate { get; private set; }
        public CheckedListBox Box { get; private set; }

        public SmartListBox(CheckedListBox box, Func<TValue, string> descriptionDelegate)
        {
            Box = box;
            DescriptionDelegate = descriptionDelegate;
        }

        public void SetItems(IEnumerable<TValue> values)
        {
            // ToList is needed because SelectedItems is lazy and would otherwise read the box
            // after it has been cleared.
            var selected = SelectedItems.ToList();

            Box.Items.Clear();
            foreach (var v in values)
                Box.Items.Add(new ListBoxItem<TValue>(v, DescriptionDelegate(v)));

            // Checks are restored with Contains and the default equality, so only values equal to
            // previously checked ones are checked again.
            SelectedItems = selected;
        }

        public IEnumerable<TValue> GetItems()
        {
            for (int i = 0; i < Box.Items.Count; i++)
                yield return (Box.Items[i] as ListBoxItem<TValue>).Value;
        }


        public void ClearItems()
        {
            Box.Items.Clear();
        }

        public void Resize()
        {
            var b = Box;
            // The height fits every item with no scrolling. An ItemHeight of 16 with 5 items and
            // no padding gives 80.
            int h = b.ItemHeight * b.Items.Count;
            Box.Height = h + Box.Padding.Top + Box.Padding.Bottom;
        }

        public IEnumerable<TValue> SelectedItems
        {
            get
            {
                // Here "selected" means checked, not highlighted.
                for (int i = 0; i < Box.Items.Count; i++)
                    if (Box.GetItemChecked(i))
                        yield return (Box.Items[i] as ListBoxItem<TValue>).Value;
            }
            set
            {
                for (int i = 0; i < Box.Items.Count; i++)
                {
                    var item = Box.Items[i] as ListBoxItem<TValue>;
                    Box.SetItemChecked(i, value.Contains(item.Value));
                }
            }
        }
    }
}

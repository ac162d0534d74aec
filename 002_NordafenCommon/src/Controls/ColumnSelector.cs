/*
 * A two-list picker. Every added item starts in the left unselected list box, and the two buttons
 * or the SelectItem and UnselectItem calls move items between the lists. A private list keeps
 * every wrapper in the order it was added and is the lookup table for each call that takes a raw
 * item. Both list boxes show each wrapper's Description. Typed getters read the items back from
 * either list box or from the master list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
    public partial class ColumnSelector : UserControl
    {
        /// <summary>
        /// Text of the middle label above the two lists.
        /// </summary>
        public String Title
        {
            get
            {
                return _titleLabel.Text;
            }

            set
            {
                _titleLabel.Text = value;
            }
        }

        /// <summary>
        /// Every wrapper ever added, in insertion order. Nothing removes from it, so AllItems
        /// returns items whichever list box holds them.
        /// </summary>
        private List<ItemWrapper> _items = new List<ItemWrapper>();

        public ColumnSelector()
        {
            InitializeComponent();

            // Both list boxes hold ItemWrapper objects, so they must be told to show the
            // Description property instead of calling ToString.
            _selectedListBox.DisplayMember = "Description";
            _unselectedListBox.DisplayMember = "Description";
        }

        /// <summary>
        /// Returns the first wrapper whose item matches the argument by Equals, or null if none
        /// does. If the same item was added twice, only its first wrapper is ever found.
        /// </summary>
        ItemWrapper Find(Object item)
        {
            return _items.Find(iw => iw.Item.Equals(item));
        }

        public void AddItem(Object item, string description)
        {
            var itemWrapper = new ItemWrapper(item, description);
            _items.Add(itemWrapper);

            _unselectedListBox.Items.Add(itemWrapper);
        }

        /// <summary>
        /// Only moves an item from unselected to selected. An unknown item, or one already
        /// selected, is left where it is.
        /// </summary>
        public void SelectItem(Object item)
        {
            ItemWrapper itemWrapper = Find(item);

            if (itemWrapper == null)
                return;

            if (_unselectedListBox.Items.Contains(itemWrapper))
            {
                _unselectedListBox.Items.Remove(itemWrapper);
                _selectedListBox.Items.Add(itemWrapper);
            }
        }

        public void UnselectItem(Object item)
        {
            ItemWrapper itemWrapper = Find(item);

            if (itemWrapper == null)
                return;

            if (_selectedListBox.Items.Contains(itemWrapper))
            {
                _selectedListBox.Items.Remove(itemWrapper);
                _unselectedListBox.Items.Add(itemWrapper);
            }
        }
        public bool IsSelected(Object item)
        {
            ItemWrapper itemWrapper = Find(item);

            if (itemWrapper == null)
                return false;

            return _selectedListBox.Items.Contains(itemWrapper);
        }
        /// <summary>
        /// Casts each wrapped item to T in list-box order. Items that fail the cast are skipped
        /// without error, so asking for the wrong type gives a partial or empty list.
        /// </summary>
        public List<T> SelectedItems<T>()
        {
            List<T> itemList = new List<T>();

            foreach (ItemWrapper itemWrapper in _selectedListBox.Items.Cast<ItemWrapper>())
            {
                try
                {
                    itemList.Add((T)itemWrapper.Item);
                }
                catch
                {
                }
            }

            return itemList;
        }
        public List<T> UnselectedItems<T>()
        {
            List<T> itemList = new List<T>();

            foreach (ItemWrapper itemWrapper in _unselectedListBox.Items.Cast<ItemWrapper>())
            {
                try
                {
                    itemList.Add((T)itemWrapper.Item);
                }
                catch
                {
                }
            }

            return itemList;
        }

        /// <summary>
        /// Returns items in insertion order, not in the order they appear on screen.
        /// </summary>
        public List<T> AllItems<T>()
        {
            List<T> itemList = new List<T>();

            foreach (ItemWrapper itemWrapper in _items)
            {
                try
                {
                    itemList.Add((T)itemWrapper.Item);
                }
                catch
                {
                }
            }

            return itemList;
        }

        void OnSelectClicked(object sender, EventArgs e)
        {
            // The selection is copied first because removing an item from Items also changes
            // SelectedItems, which would break a loop over it. Moved items are added at the end of
            // the other list.
            List<ItemWrapper> itemWrapperList = new List<ItemWrapper>(_unselectedListBox.SelectedItems.Cast<ItemWrapper>());
            foreach(ItemWrapper itemWrapper in itemWrapperList)
            {
                _unselectedListBox.Items.Remove(itemWrapper);
                _selectedListBox.Items.Add(itemWrapper);
            }
        }

        void OnUnselectClicked(object sender, EventArgs e)
        {
            List<ItemWrapper> itemWrapperList = new List<ItemWrapper>(_selectedListBox.SelectedItems.Cast<ItemWrapper>());
            foreach (ItemWrapper itemWrapper in itemWrapperList)
            {
                _selectedListBox.Items.Remove(itemWrapper);
                _unselectedListBox.Items.Add(itemWrapper);
            }
        }

        /// <summary>
        /// Pairs the caller's item with its display text. The class does not override Equals, so
        /// Contains and Remove on the list boxes match this exact wrapper instance.
        /// </summary>
        private class ItemWrapper
        {
            private Object _item;
            private string _description;

            public Object Item
            {
                get
                {
                    return _item;
                }
            }

            public string Description 
            { 
                get 
                {
                    return _description;
                }
            }

            public ItemWrapper(Object item, string description)
            {
                _item = item;
                _description = description;
            }
        }
    }
}

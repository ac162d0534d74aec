/*
 * Base user control for adding or editing one TItem, meant to be subclassed through its virtual
 * members. Edit or Create must run first: they set Original and EditMode and push the item into
 * the editor via SetValues. SaveChanges reads the edited values via GetValues and raises ItemSaved
 * with the original and altered item. Any failure is turned into text and sent through
 * UpdateWarningCallback instead of propagating. GetItems supplies the wider item collection behind
 * AllItems and OtherItems, and the column members describe how an item is shown as a row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
    public class ConfigControl<TItem> : UserControl
        where TItem : class
    {
        /// <summary>
        /// Either the caller's own item passed to Edit or the one CreateNewItem returns; OtherItems
        /// excludes it by reference.
        /// </summary>
        protected TItem Original { get; private set; }
        public static readonly Color ShadedColor = Color.LightGray;
        public static readonly Color AlertColor = Color.IndianRed;
        public Boolean EditMode { get; private set; }

        private IContainer components = null;

        public event EventHandler<EventArgs<TItem, TItem>> ItemSaved;

        /// <summary>
        /// Set by ConfigPopup to its warning label updater; SaveChanges calls it on failure.
        /// </summary>
        internal UpdateWarningDelegate UpdateWarningCallback { get; set; }

        internal Func<IEnumerable<TItem>> GetItems { get; set; }
        protected IEnumerable<TItem> AllItems
        {
            // Iterated lazily, with GetItems called again on every enumeration; when GetItems is
            // null the sequence is empty.
            get { if (GetItems != null) foreach (var item in GetItems()) yield return item; }
        }
        /// <summary>
        /// Since TItem is constrained to class, != here compares references, so an equal but
        /// distinct copy of Original is still included.
        /// </summary>
        protected IEnumerable<TItem> OtherItems { get { return AllItems.Where(x => x != Original); } }

        public ConfigControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For example, a Title of "Users" in add mode gives "Users: Adding New Entry"; in edit
        /// mode GetName(Original) is appended after "Editting Entry".
        /// </summary>
        public String FormTitle
        {
            get
            {
                if (EditMode)
                    return String.Format("{0}: Editting Entry {1}", Title, GetName(Original));
                else
                    return String.Format("{0}: Adding New Entry", Title);
            }
        }

        public void Edit(TItem item)
        {
            EditMode = true;

            Original = item;

            SetValues( Original );
        }

        public void Create()
        {
            EditMode = false;

            Original = CreateNewItem();

            SetValues( Original );
        }

        /// <summary>
        /// Event arguments carry the original first and the altered item second. Exceptions from
        /// GetValues or from any ItemSaved handler are caught, reported through the callback, and
        /// turned into a false return so the host can keep the form open.
        /// </summary>
        public Boolean SaveChanges()
        {
            try
            {
                var altered = GetValues();

                if (ItemSaved != null)
                    ItemSaved(this, new EventArgs<TItem, TItem>(Original, altered));

                return true;
            }
            catch (Exception ex)
            {
	            // SQL errors are mapped to short text by error number; any other exception shows
	            // its own Message.
	            String message = ex is SqlException ? ToMessage( ex as SqlException ) : ex.Message;

                UpdateWarningCallback( message );

                return false;
            }
        }

        /// <summary>
        /// Numbers not listed fall through to a generic text with the number, e.g. 2627 gives
        /// "Unexpected SQL error 2627."
        /// </summary>
        private String ToMessage(SqlException ex)
        {
            switch( ex.Number )
            {
                case  64: // A connection was successfully established with the server, but then an error occurred during the pre-login handshake. (provider: TCP Provider, error: 0 - The specified network name is no longer available.)
                case  87: // Specified timeout is incorrect. The permitted range is 0 - Int32.MaxValue milliseconds.
                case 10060: // Connection Timed Out
                case 10061: // Not valid or Not Open
                case 11001: // Host not Found.
                    return String.Format("The action could not be completed. The server was not found or was not accessible. ({0})", ex.Number);
                case 229: // INSERT permission denied
                    return "Permission was denied.";
            }

            return String.Format( "Unexpected SQL error {0}.", ex.Number );

        }

        //
        // MUST IMPLEMENT BELOW HERE
        //

        protected virtual TItem CreateNewItem()
        {
            // For a class type this is null, so Create leaves Original null unless a subclass
            // overrides it.
            return default( TItem );
        }

        public virtual String Title
        {
            get { return "(title)"; }
        }

        public virtual String GetName( TItem item )
        {
            return "(name)";
        }

        public virtual void PutInFocus()
        {
            
        }

        /// <summary>
        /// The column members default to empty arrays, so a subclass that does not override them
        /// shows no columns.
        /// </summary>
        public virtual String[] ColumnTitles
        {
            get { return new String[] {}; }
        }

        public virtual Int32[] ColumnWeights
        {
            get { return new Int32[] {}; }
        }

        public virtual String[] ColumnFormats
        {
            get { return new String[] {}; }
        }

        public virtual Object[] GetColumnValues(TItem item)
        {
            return new Object[] {};
        }

        public virtual Color[] GetColumnColours(TItem item)
        {
            return new Color[] {};
        }

        protected virtual void SetValues(TItem item)
        {
            
        }

        /// <summary>
        /// The base throws; SaveChanges catches this and reports the exception's message.
        /// </summary>
        protected virtual TItem GetValues()
        {
            throw new NotSupportedException();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // ConfigControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimumSize = new Size(300, 0);
            Name = "ConfigControl";
            Size = new Size(300, 0);
            ResumeLayout(false);
        }
    }
}

/*
 * Hosts a log search form, either to build a new search or to show an existing one. In create
 * mode, OK closes the dialog only when the form produces a search; that search is kept in
 * NewLogSearch and DialogResult is set to OK. In view mode, OK just closes the dialog and
 * NewLogSearch is never set.
 */
using System;
using System.Windows.Forms;

namespace Nordafen.SpriteLib.LogRetrieval {
    public partial class LogSearchDialog : Form {
        private bool _createNew;
        private LogSearch _newLogSearch;

        public LogSearch NewLogSearch {
            get { return _newLogSearch; }
        }

        private LogSearchDialog() {
            InitializeComponent();
        }

        public LogSearchDialog(LogSearch logSearch, bool createNew) {
            InitializeComponent();

            _createNew = createNew;

            if (createNew) {
                this.Text = "Create New Log Search";
                _logSearchForm.NewLogSearch(logSearch);
            }
            else {
                this.Text = "View Log Search";
                _logSearchForm.DisplayLogSearch(logSearch);
            }
        }

        private void OnOkClicked(object sender, EventArgs e) {
            if (_createNew) {
                // The out argument overwrites the stored search even when this fails, and the
                // dialog stays open.
                if (!_logSearchForm.GetLogSearch(out _newLogSearch)) {
                    return;
                }

                this.DialogResult = DialogResult.OK;
            }

            this.Close();
        }
    }
}

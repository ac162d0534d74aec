/*
 * Edits or shows one log search as a WinForms user control: a time range, a reverse-order flag and
 * five optional filters, each shown only while its check box is ticked. InitializeComponent builds
 * the layout, and InitializeControls then wires behaviour onto those controls: help text, date
 * formats, the check-box-to-field map, the list of inputs to lock, the event choices and the log
 * status bits. Callers load a LogSearch with NewLogSearch (editable) or DisplayLogSearch
 * (read-only); both copy values in through SetValues and then SetMode. GetLogSearch checks the
 * inputs in a fixed order and builds a new LogSearch, stopping at the first bad field with a
 * message box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Nordafen.Common.GUI;
using Nordafen.Common.Controls;
using Nordafen.SpriteLib.GUI;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.LogRetrieval
{
    public class LogSearchForm : UserControl
    {
        /// <summary>
        /// SetMode enables every input in New and disables them all in Display.
        /// </summary>
        private enum LogSearchFormMode
        {
            New,
            Display
        }

        /// <summary>
        /// Keys are the inner CheckBox of each "use" wrapper, because that is the sender
        /// OnOptionalChanged receives; values are the control shown while the box is ticked. A
        /// check box missing from here never shows or hides anything.
        /// </summary>
        private Dictionary<CheckBox, Control> _optionalMapping = new Dictionary<CheckBox, Control>();
        /// <summary>
        /// Every input that SetMode locks or unlocks. It holds the inner controls of the wrappers
        /// plus the two selectors, not the panels, so each GPS field is listed on its own.
        /// </summary>
        private List<Control> _allControls = new List<Control>();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._optionalGroupBox = new System.Windows.Forms.GroupBox();
            this._dummyPanel = new System.Windows.Forms.Panel();
            this._gpsPanel = new System.Windows.Forms.Panel();
            this._logStatusPanel = new System.Windows.Forms.Panel();
            this._logStatusLabel = new System.Windows.Forms.Label();
            this._eventWrapper = new ComboBoxWrapper();
            this._useEventWrapper = new CheckBoxWrapper();
            this._radiusWrapper = new TextBoxWrapper();
            this._longitudeWrapper = new TextBoxWrapper();
            this._latitudeWrapper = new TextBoxWrapper();
            this._useGpsWrapper = new CheckBoxWrapper();
            this._logStatusSelector = new MaskSelector();
            this._useLogStatusWrapper = new CheckBoxWrapper();
            this._sparseWrapper = new TextBoxWrapper();
            this._useSparseWrapper = new CheckBoxWrapper();
            this._reportFormSelector = new ReportFormSelector();
            this._useReportFormWrapper = new CheckBoxWrapper();
            this._reverseWrapper = new CheckBoxWrapper();
            this._endTimeWrapper = new DateTimePickerWrapper();
            this._startTimeWrapper = new DateTimePickerWrapper();
            
          GroupBox _timeGroupBox = new GroupBox();
          _timeGroupBox.SuspendLayout();

            this._optionalGroupBox.SuspendLayout();
            this._dummyPanel.SuspendLayout();
            this._gpsPanel.SuspendLayout();
            this._logStatusPanel.SuspendLayout();
            this.SuspendLayout();
            
            _timeGroupBox.AutoSize = true;
            _timeGroupBox.Controls.Add( this._reverseWrapper );
            _timeGroupBox.Controls.Add( this._endTimeWrapper );
            _timeGroupBox.Controls.Add( this._startTimeWrapper );
            _timeGroupBox.Dock = DockStyle.Top;
            _timeGroupBox.Location = new System.Drawing.Point(0, 0);
            _timeGroupBox.Name = "_timeGroupBox";
            _timeGroupBox.Size = new System.Drawing.Size(633, 98);
            _timeGroupBox.TabIndex = 0;
            _timeGroupBox.TabStop = false;
            _timeGroupBox.Text = "Time Range";
            // 
            // _optionalGroupBox
            // 
            this._optionalGroupBox.AutoSize = true;
            this._optionalGroupBox.Controls.Add(this._dummyPanel);
            this._optionalGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this._optionalGroupBox.Location = new System.Drawing.Point(0, 98);
            this._optionalGroupBox.Name = "_optionalGroupBox";
            this._optionalGroupBox.Size = new System.Drawing.Size(633, 461);
            this._optionalGroupBox.TabIndex = 1;
            this._optionalGroupBox.TabStop = false;
            this._optionalGroupBox.Text = "Optional Fields";
            // 
            // _dummyPanel
            // 
            this._dummyPanel.AutoScroll = true;
            this._dummyPanel.Controls.Add(this._eventWrapper);
            this._dummyPanel.Controls.Add(this._useEventWrapper);
            this._dummyPanel.Controls.Add(this._gpsPanel);
            this._dummyPanel.Controls.Add(this._useGpsWrapper);
            this._dummyPanel.Controls.Add(this._logStatusPanel);
            this._dummyPanel.Controls.Add(this._useLogStatusWrapper);
            this._dummyPanel.Controls.Add(this._sparseWrapper);
            this._dummyPanel.Controls.Add(this._useSparseWrapper);
            this._dummyPanel.Controls.Add(this._reportFormSelector);
            this._dummyPanel.Controls.Add(this._useReportFormWrapper);
            this._dummyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._dummyPanel.Location = new System.Drawing.Point(3, 17);
            this._dummyPanel.Name = "_dummyPanel";
            this._dummyPanel.Size = new System.Drawing.Size(627, 441);
            this._dummyPanel.TabIndex = 11;
            // 
            // _gpsPanel
            // 
            this._gpsPanel.AutoSize = true;
            this._gpsPanel.Controls.Add(this._radiusWrapper);
            this._gpsPanel.Controls.Add(this._longitudeWrapper);
            this._gpsPanel.Controls.Add(this._latitudeWrapper);
            this._gpsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._gpsPanel.Location = new System.Drawing.Point(0, 482);
            this._gpsPanel.Name = "_gpsPanel";
            this._gpsPanel.Size = new System.Drawing.Size(610, 78);
            this._gpsPanel.TabIndex = 10;
            // 
            // _logStatusPanel
            // 
            this._logStatusPanel.AutoSize = true;
            this._logStatusPanel.Controls.Add(this._logStatusSelector);
            this._logStatusPanel.Controls.Add(this._logStatusLabel);
            this._logStatusPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this._logStatusPanel.Location = new System.Drawing.Point(0, 320);
            this._logStatusPanel.Name = "_logStatusPanel";
            this._logStatusPanel.Size = new System.Drawing.Size(610, 136);
            this._logStatusPanel.TabIndex = 11;
            // 
            // _logStatusLabel
            // 
            this._logStatusLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this._logStatusLabel.Location = new System.Drawing.Point(0, 0);
            this._logStatusLabel.Name = "_logStatusLabel";
            this._logStatusLabel.Size = new System.Drawing.Size(610, 19);
            this._logStatusLabel.TabIndex = 0;
            this._logStatusLabel.Text = "Log Status";
            this._logStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
           
            // 
            // _eventWrapper
            // 
            this._eventWrapper.DisplayName = "Triggered Event";
            this._eventWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._eventWrapper.Location = new System.Drawing.Point(0, 586);
            this._eventWrapper.Name = "_eventWrapper";
            this._eventWrapper.Size = new System.Drawing.Size(610, 26);
            this._eventWrapper.TabIndex = 5;
            // 
            // _useEventWrapper
            // 
            this._useEventWrapper.DisplayName = "Search on Event";
            this._useEventWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._useEventWrapper.Location = new System.Drawing.Point(0, 560);
            this._useEventWrapper.Name = "_useEventWrapper";
            this._useEventWrapper.Size = new System.Drawing.Size(610, 26);
            this._useEventWrapper.TabIndex = 4;
            // 
            // _radiusWrapper
            // 
            this._radiusWrapper.DisplayName = "Radius";
            this._radiusWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._radiusWrapper.Location = new System.Drawing.Point(0, 52);
            this._radiusWrapper.Name = "_radiusWrapper";
            this._radiusWrapper.Size = new System.Drawing.Size(610, 26);
            this._radiusWrapper.TabIndex = 2;
            // 
            // _longitudeWrapper
            // 
            this._longitudeWrapper.DisplayName = "Longitude";
            this._longitudeWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._longitudeWrapper.Location = new System.Drawing.Point(0, 26);
            this._longitudeWrapper.Name = "_longitudeWrapper";
            this._longitudeWrapper.Size = new System.Drawing.Size(610, 26);
            this._longitudeWrapper.TabIndex = 1;
            // 
            // _latitudeWrapper
            // 
            this._latitudeWrapper.DisplayName = "Latitude";
            this._latitudeWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._latitudeWrapper.Location = new System.Drawing.Point(0, 0);
            this._latitudeWrapper.Name = "_latitudeWrapper";
            this._latitudeWrapper.Size = new System.Drawing.Size(610, 26);
            this._latitudeWrapper.TabIndex = 0;
            // 
            // _useGpsWrapper
            // 
            this._useGpsWrapper.DisplayName = "Search on GPS Position";
            this._useGpsWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._useGpsWrapper.Location = new System.Drawing.Point(0, 456);
            this._useGpsWrapper.Name = "_useGpsWrapper";
            this._useGpsWrapper.Size = new System.Drawing.Size(610, 26);
            this._useGpsWrapper.TabIndex = 3;
            // 
            // _logStatusSelector
            // 
            this._logStatusSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this._logStatusSelector.Location = new System.Drawing.Point(0, 19);
            this._logStatusSelector.Name = "_logStatusSelector";
            this._logStatusSelector.Size = new System.Drawing.Size(610, 117);
            this._logStatusSelector.TabIndex = 1;
         
            // 
            // _useLogStatusWrapper
            // 
            this._useLogStatusWrapper.DisplayName = "Search on Log Status";
            this._useLogStatusWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._useLogStatusWrapper.Location = new System.Drawing.Point(0, 294);
            this._useLogStatusWrapper.Name = "_useLogStatusWrapper";
            this._useLogStatusWrapper.Size = new System.Drawing.Size(610, 26);
            this._useLogStatusWrapper.TabIndex = 1;
            // 
            // _sparseWrapper
            // 
            this._sparseWrapper.DisplayName = "Sparse Interval";
            this._sparseWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._sparseWrapper.Location = new System.Drawing.Point(0, 268);
            this._sparseWrapper.Name = "_sparseWrapper";
            this._sparseWrapper.Size = new System.Drawing.Size(610, 26);
            this._sparseWrapper.TabIndex = 9;
            // 
            // _useSparseWrapper
            // 
            this._useSparseWrapper.DisplayName = "Sparse Reports";
            this._useSparseWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._useSparseWrapper.Location = new System.Drawing.Point(0, 242);
            this._useSparseWrapper.Name = "_useSparseWrapper";
            this._useSparseWrapper.Size = new System.Drawing.Size(610, 26);
            this._useSparseWrapper.TabIndex = 2;
            // 
            // _reportFormSelector
            // 
            this._reportFormSelector.Dock = System.Windows.Forms.DockStyle.Top;
            this._reportFormSelector.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._reportFormSelector.Location = new System.Drawing.Point(0, 26);
            this._reportFormSelector.Name = "_reportFormSelector";
            this._reportFormSelector.Size = new System.Drawing.Size(610, 216);
            this._reportFormSelector.TabIndex = 0;
            this._reportFormSelector.Title = "Data Returned";
            // 
            // _useReportFormWrapper
            // 
            this._useReportFormWrapper.DisplayName = "Specify Data Returned";
            this._useReportFormWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._useReportFormWrapper.Location = new System.Drawing.Point(0, 0);
            this._useReportFormWrapper.Name = "_useReportFormWrapper";
            this._useReportFormWrapper.Size = new System.Drawing.Size(610, 26);
            this._useReportFormWrapper.TabIndex = 0;
            // 
            // _reverseWrapper
            // 
            this._reverseWrapper.DisplayName = "Reverse Order";
            this._reverseWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._reverseWrapper.Location = new System.Drawing.Point(3, 69);
            this._reverseWrapper.Name = "_reverseWrapper";
            this._reverseWrapper.Size = new System.Drawing.Size(627, 26);
            this._reverseWrapper.TabIndex = 2;
            // 
            // _endTimeWrapper
            // 
            this._endTimeWrapper.DisplayName = "End Time";
            this._endTimeWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._endTimeWrapper.Location = new System.Drawing.Point(3, 43);
            this._endTimeWrapper.Name = "_endTimeWrapper";
            this._endTimeWrapper.Size = new System.Drawing.Size(627, 26);
            this._endTimeWrapper.TabIndex = 1;
            // 
            // _startTimeWrapper
            // 
            this._startTimeWrapper.DisplayName = "Start Time";
            this._startTimeWrapper.Dock = System.Windows.Forms.DockStyle.Top;
            this._startTimeWrapper.Location = new System.Drawing.Point(3, 17);
            this._startTimeWrapper.Name = "_startTimeWrapper";
            this._startTimeWrapper.Size = new System.Drawing.Size(627, 26);
            this._startTimeWrapper.TabIndex = 0;
            // 
            // LogSearchForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this._optionalGroupBox);
            this.Controls.Add(_timeGroupBox);
            this.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LogSearchForm";
            this.Size = new System.Drawing.Size(633, 559);
            
            _timeGroupBox.ResumeLayout(false);
            this._optionalGroupBox.ResumeLayout(false);
            this._dummyPanel.ResumeLayout(false);
            this._dummyPanel.PerformLayout();
            this._gpsPanel.ResumeLayout(false);
            this._logStatusPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        // Private members.
        private IContainer components = null;

        private GroupBox _optionalGroupBox;

        private CheckBoxWrapper _reverseWrapper;
        private DateTimePickerWrapper _endTimeWrapper;
        private DateTimePickerWrapper _startTimeWrapper;
        private CheckBoxWrapper _useGpsWrapper;
        private CheckBoxWrapper _useSparseWrapper;
        private CheckBoxWrapper _useLogStatusWrapper;
        private CheckBoxWrapper _useReportFormWrapper;
        private CheckBoxWrapper _useEventWrapper;

        private ComboBoxWrapper _eventWrapper;
        private TextBoxWrapper _sparseWrapper;
        /// <summary>
        /// Holds latitude, longitude and radius so that one check box shows or hides all three
        /// together.
        /// </summary>
        private Panel _gpsPanel;
        private TextBoxWrapper _radiusWrapper;
        private TextBoxWrapper _longitudeWrapper;
        private TextBoxWrapper _latitudeWrapper;
        /// <summary>
        /// Scrollable panel inside the optional group box that holds every optional row and its
        /// check box.
        /// </summary>
        private Panel _dummyPanel;
        private ReportFormSelector _reportFormSelector;
        /// <summary>
        /// Holds the log status label and selector so they are hidden together.
        /// </summary>
        private Panel _logStatusPanel;
        private Label _logStatusLabel;
        private MaskSelector _logStatusSelector;

        #endregion
        
        /// <summary>
        /// InitializeComponent must run first, because InitializeControls reads the fields it
        /// creates.
        /// </summary>
        public LogSearchForm()
        {
            this.InitializeComponent();

            this.InitializeControls();          
        }

        private void InitializeControls()
        {
            // Set the help descriptions.

            _startTimeWrapper.HelpDescription = "The search will look for Location Reports that were generated between the Start Time and the End Time.";
            _endTimeWrapper.HelpDescription = "The search will look for Location Reports that were generated between the Start Time and the End Time.";
            _reverseWrapper.HelpDescription = "If enabled, the Location Reports are returned in reverse chronological order.";
            _useEventWrapper.HelpDescription = "If enabled, only Location Reports generated by the selected event are returned.";
            _useGpsWrapper.HelpDescription = "If enabled, only Location Reports close to the GPS position are returned.";
            _useLogStatusWrapper.HelpDescription = "If enabled, only Location Reports with the selected statuses are returned.";
            _useReportFormWrapper.HelpDescription = "If enabled, the information returned in the Location Reports can be specified.";
            _useSparseWrapper.HelpDescription = "If enabled, the Location Reports are returned are seperated by the time specified.";
            _sparseWrapper.HelpDescription = "The Location Reports returned are seperated by at least this amount of seconds.";
            _latitudeWrapper.HelpDescription = "Latitude of the GPS position.";
            _longitudeWrapper.HelpDescription = "Longitude of the GPS position.";
            _radiusWrapper.HelpDescription = "The Location Reports returned must be within this distance from the GPS position.";
            _eventWrapper.HelpDescription = "The Location Reports returned must be generated by this event.";
            
            // CustomFormat only takes effect while Format is Custom, so both are set, giving
            // seconds in the picker.
            _startTimeWrapper.Control.Format = DateTimePickerFormat.Custom;
            _startTimeWrapper.Control.CustomFormat = "MMM-dd-yyyy HH:mm:ss";

            _endTimeWrapper.Control.Format = DateTimePickerFormat.Custom;
            _endTimeWrapper.Control.CustomFormat = "MMM-dd-yyyy HH:mm:ss";

            // Each entry pairs a check box with what it reveals; the log status entry uses the
            // panel so the label goes with the selector.
            _optionalMapping.Add( _useReportFormWrapper.Control, _reportFormSelector );
            _optionalMapping.Add( _useSparseWrapper.Control, _sparseWrapper );
            _optionalMapping.Add( _useLogStatusWrapper.Control, _logStatusPanel );
            _optionalMapping.Add( _useGpsWrapper.Control, _gpsPanel );
            _optionalMapping.Add( _useEventWrapper.Control, _eventWrapper );

            // All five check boxes share one handler, which finds its target through
            // _optionalMapping.
            _useReportFormWrapper.Control.CheckedChanged += new EventHandler( OnOptionalChanged );
            _useSparseWrapper.Control.CheckedChanged += new EventHandler( OnOptionalChanged );
            _useLogStatusWrapper.Control.CheckedChanged += new EventHandler( OnOptionalChanged );
            _useGpsWrapper.Control.CheckedChanged += new EventHandler( OnOptionalChanged );
            _useEventWrapper.Control.CheckedChanged += new EventHandler( OnOptionalChanged );
            
            _allControls.AddRange( new List<Control>
                                   {
                                       _startTimeWrapper.Control, 
                                       _endTimeWrapper.Control, 
                                       _reverseWrapper.Control, 
                                       _useReportFormWrapper.Control, 
                                       _useSparseWrapper.Control, 
                                       _useLogStatusWrapper.Control, 
                                       _useGpsWrapper.Control, 
                                       _useEventWrapper.Control, 
                                       _latitudeWrapper.Control, 
                                       _longitudeWrapper.Control, 
                                       _radiusWrapper.Control, 
                                       _eventWrapper.Control, 
                                       _sparseWrapper.Control, 
                                       _reportFormSelector, 
                                       _logStatusSelector 
                                   } );
                        
            // Items are SpriteEvt objects shown by their Name property; GetLogSearch reads the
            // selected object back, not its text.
            _eventWrapper.Control.DisplayMember = "Name";
            foreach( SpriteEvt evt in SpriteEvt.AllEvents )
            {
                _eventWrapper.Control.Items.Add( evt );
            }

            // Show or hide each optional field according to its check box.
            foreach( var pair in _optionalMapping )
            {
                // CheckedChanged fires only on a change, so visibility is synced once here to
                // match the initial state of the boxes.
                DisplayOptionalField( pair.Key, pair.Value );
            }

            // Initialize the Log Status Selector
            _logStatusSelector.AddBit( 1u, "Log only events", "Not log only events" );
            // Each bit has one label for set and one for cleared. The values 1 to 32 fit in a
            // byte, which the (byte) casts in GetLogSearch rely on.
            _logStatusSelector.AddBit( 2u, "Transmitted at least once", "Never transmitted" );
            _logStatusSelector.AddBit( 4u, "Has been acknowledged", "Not acknowledged" );
            _logStatusSelector.AddBit( 8u, "Radio in emergency", "Radio not in emergency" );
            _logStatusSelector.AddBit( 16u, "Has a GPS fix", "Doesn't have a GPS fix" );
            _logStatusSelector.AddBit( 32u, "Requires an acknowledgement", "Doesn't require an acknowledgement" );
        }

        /// <summary>
        /// Fills the form from an existing search and locks every input so it can only be viewed.
        /// </summary>
        public void DisplayLogSearch( LogSearch logSearch )
        {
            SetValues( logSearch );
            SetMode( LogSearchFormMode.Display );
        }

        /// <summary>
        /// Fills the form from a template search and leaves every input editable.
        /// </summary>
        public void NewLogSearch( LogSearch defaultLogSearch )
        {
            SetValues( defaultLogSearch );
            SetMode( LogSearchFormMode.New );
        }

        private void SetValues( LogSearch logSearch )
        {
            // A DateTimePicker throws ArgumentOutOfRangeException if the value lies outside its
            // MinDate and MaxDate.
            _startTimeWrapper.Control.Value = logSearch.StartTime;
            _endTimeWrapper.Control.Value = logSearch.EndTime;
            _reverseWrapper.Control.Checked = logSearch.ReverseOrder;

            // Setting Checked raises CheckedChanged when the value changes, so the optional fields
            // show or hide here as well.
            _useEventWrapper.Control.Checked = logSearch.UseEvent;
            _useGpsWrapper.Control.Checked = logSearch.UseGpsPosition;
            _useLogStatusWrapper.Control.Checked = logSearch.UseLogStatus;
            _useReportFormWrapper.Control.Checked = logSearch.UseReportForm;
            _useSparseWrapper.Control.Checked = logSearch.UseSparseInterval;

            _latitudeWrapper.Control.Text = logSearch.Latitude.ToString();
            _longitudeWrapper.Control.Text = logSearch.Longitude.ToString();
            _radiusWrapper.Control.Text = logSearch.Radius.ToString();
            _sparseWrapper.Control.Text = logSearch.SparseInterval.ToString();
            
            // With no event, the previous selection in the combo box stays as it was.
            if( logSearch.SpriteEvent != null )
            {
                _eventWrapper.Control.SelectedItem = logSearch.SpriteEvent;
            }
            // A ReportForm of 0 is replaced by the selector's default, since GetLogSearch never
            // accepts an empty mask.
            _reportFormSelector.SetReportForm( logSearch.ReportForm != 0 ? logSearch.ReportForm : ReportFormSelector.DEFAULT_REPORT_FORM );

            _logStatusSelector.SetSetAndClearedBits( (uint)logSearch.LogStatusSet, (uint)logSearch.LogStatusClear );
        }

        private void SetMode( LogSearchFormMode mode )
        {
            // Only New enables the inputs; Display turns all of them off.
            bool enabled = ( mode == LogSearchFormMode.New );
            foreach( var control in _allControls )
            {
                control.Enabled = enabled;
            }
        }

        /// <summary>
        /// Returns true with a new LogSearch, or false after showing an error. Checks run in the
        /// order time, GPS, sparse, event, report form, log status, so only the first failure is
        /// reported.
        /// </summary>
        public bool GetLogSearch( out LogSearch logSearch )
        {
            // The out value stays null on every false return.
            logSearch = null;

            // Only a start strictly later than the end is rejected, so equal times pass.
            if( _startTimeWrapper.Control.Value > _endTimeWrapper.Control.Value )
            {
                DisplayError( null, "End Time must be later than Start Time" );
                return false;
            }

            LogSearch retLogSearch = new LogSearch( 0, _startTimeWrapper.Control.Value, _endTimeWrapper.Control.Value, _reverseWrapper.Control.Checked );

            if( _useGpsWrapper.Control.Checked )
            {
                double latitude;
                // TryParse uses the current culture, and the bounds are inclusive: 90 passes,
                // while 90.5 or non-numeric text fails.
                if( !Double.TryParse( _latitudeWrapper.Control.Text, out latitude ) || latitude < -90d || latitude > 90d )
                {
                    DisplayError( _latitudeWrapper.Control, "Latitude is not valid, must be between -90 to 90." );
                    return false;
                }

                double longitude;
                if ( !Double.TryParse( _longitudeWrapper.Control.Text, out longitude ) || longitude < -180d || longitude > 180d )
                {
                    DisplayError( _longitudeWrapper.Control, "Longitude is not valid, must be between -180 to 180." );
                    return false;
                }

                uint radius;
                // UInt32.TryParse rejects negatives such as "-5", decimals and values above
                // 4294967295.
                if ( !UInt32.TryParse( _radiusWrapper.Control.Text, out radius ) )
                {
                    DisplayError( _radiusWrapper.Control, "Radius is not valid." );
                    return false;
                }

                retLogSearch.FilterGpsPosition( latitude, longitude, radius );
            }

            if( _useSparseWrapper.Control.Checked )
            {
                uint sparseInterval;
                // Same unsigned parse as the radius, so "0" is accepted.
                if ( !UInt32.TryParse( _sparseWrapper.Control.Text, out sparseInterval ) )
                {
                    DisplayError( _sparseWrapper.Control, "Sparse Interval is not valid." );
                    return false;
                }

                retLogSearch.FilterSparseReports( sparseInterval );
            }

            if( _useEventWrapper.Control.Checked )
            {
                // The as-cast yields null when nothing is selected, which is treated as an error.
                SpriteEvt evt = _eventWrapper.Control.SelectedItem as SpriteEvt;
                if( evt == null )
                {
                    DisplayError( _eventWrapper.Control, "An event must be selected." );
                    return false;
                }
                retLogSearch.FilterEvent( evt );
            }

            if( _useReportFormWrapper.Control.Checked )
            {
                uint reportForm = _reportFormSelector.GetReportForm();
             
                // The returned-fields mask is stored exactly as the user chose it; an empty
                // selection is refused below.
                                
                if( reportForm == 0 )
                {
                    DisplayError( null, "At least one field must be selected for the data returned" );
                    return false;
                }

                retLogSearch.ReportForm = reportForm;
            }

            if( _useLogStatusWrapper.Control.Checked )
            {
                uint logStatusSet, logStatusClear;
                // Bits ticked in the set list must be set and bits in the cleared list must be
                // clear; the search needs at least one of either.
                _logStatusSelector.GetSetAndClearedBits( out logStatusSet, out logStatusClear );
                if( logStatusSet == 0 && logStatusClear == 0 )
                {
                    DisplayError( null, "At least one log status field must be checked." );
                    return false;
                }

                // The cast to byte keeps only the low eight bits, which is enough for the six bits
                // defined above.
                retLogSearch.FilterLogStatus( (byte)logStatusSet, (byte)logStatusClear );
            }
            
            logSearch = retLogSearch;
            return true;
        }

        /// <summary>
        /// With a null control only the message is shown; otherwise focus first moves to the bad
        /// field so the user lands on it after closing the box.
        /// </summary>
        private void DisplayError( Control control, string description )
        {
            if( control != null )
            {
                control.Focus();
                control.Select();
            }

            MyMessageBox.Show( (string)null, description );
        }

        private void DisplayOptionalField( CheckBox checkBox, Control optionalControl )
        {
            // The field is hidden, not disabled, so its value stays and is still copied in by
            // SetValues.
            optionalControl.Visible = checkBox.Checked;
        }

        private void OnOptionalChanged( object sender, EventArgs e )
        {
            // Dictionary keys are unique, so at most one entry matches and the loop stops there; a
            // sender not in the map changes nothing.
            foreach( var pair in _optionalMapping )
            {
                // Match to the event
                if( pair.Key == sender )
                {
                    // Hide/show the corresponding optional control
                    DisplayOptionalField( pair.Key, pair.Value );
                    break;
                }
            }
        }
    }
}

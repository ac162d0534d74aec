using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nordafen.Common.Utility;
using Nordafen.Common.GUI;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Base class for a labeled control for modifying a piece of data.
  /// </summary>
  public abstract partial class ParameterControl : UserControl
  {
    /// <summary>
    /// Constructor sets common parameters displayed in the control.
    /// </summary>
    /// <param name="displayName">Displayed on the label on the left</param>
    /// <param name="description">Description of the parameter</param>
    /// <param name="units">units (e.g. km) displayed at the right</param>
    public ParameterControl(string displayName, string description, string units)
    {
      // InitializeComponent must run first; it creates the labels written on the next lines.
      InitializeComponent();
      _displayName = displayName;
      _description = description;
      _units = units;
      _nameLabel.Text = displayName;
      _unitsLabel.Text = units;
      _useCheckBox.Visible = false;
    }

    private string _displayName = "";
    private string _description = "";
    private string _units = "";

    public string DisplayName
    {
      get { return _displayName; }
      set { _displayName = value; }
    }
    public string Description { get { return _description; } }
    public string Units { get { return _units; } }

    /// <summary>
    /// -1 marks a bound as unset. The setters clear the matching flag for -1, so -1 can never be a
    /// real bound. Subclasses check the flags, not the bound values.
    /// </summary>
    protected int _upperBound = -1;
    protected int _lowerBound = -1;

    protected bool _lowerProtected;
    protected bool _upperProtected;

    public int UpperBound
    {
      get { return _upperBound; }
      set
      {
        _upperBound = value;
        _upperProtected = !(value == -1);
      }
    }

    public int LowerBound
    {
      get { return _lowerBound; }
      set
      {
        _lowerBound = value;
        _lowerProtected = !(value == -1);
      }
    }

    #region Data control methods

    /// <summary>
    /// Validates and gets the value, returning false on error.
    /// </summary>
    /// <param name="returnValue">Validated value is put in here if successful</param>
    /// <returns>False if validation failed</returns>
    public bool ValidateAndGet(ref DataUnion returnValue)
    {
      // A failure in GetValue or ValidateValue is shown to the operator through
      // RaiseValidationError. returnValue is assigned even on failure, holding the default or the
      // rejected value.
      bool valid = true;
      string errorMsg = null;
      DataUnion val = new DataUnion(); // stop the silly compiler complaining
      try
      {
        val = GetValue();
      }
      catch (Exception ex)
      {
        errorMsg = ex.Message;
        valid = false;
      }
      if (valid)
        valid &= ValidateValue(val, out errorMsg);
      if (!valid)
        RaiseValidationError(errorMsg);
      returnValue = val;
      return valid;
    }

    /// <summary>
    /// Validates and gets the value, setting an error message and returning false on failure, 
    /// </summary>
    /// <param name="returnValue">Validated value is put in here if successful</param>
    /// <param name="errorMsg">An error message, set in case of failure, otherwise null</param>
    /// <returns>False if validation failed</returns>
    public bool ValidateAndGet(ref DataUnion returnValue, out string errorMsg)
    {
      // This overload shows nothing to the operator. It leaves returnValue unchanged on failure
      // and hands the message back to the caller.
      bool valid = true;
      errorMsg = null;
      DataUnion val = new DataUnion();  // stop the silly compiler complaining
      try
      {
        val = GetValue();
      }
      catch (Exception ex)
      {
        errorMsg = ex.Message;
        valid = false;
      }
      if (valid)
        valid &= ValidateValue(val, out errorMsg);
      if (valid)
        returnValue = val;
      return valid;
    }

    /// <summary>
    /// Subclass must implement to retrieve its field safely
    /// </summary>
    /// <returns>The value, if it can be retrieved and parsed</returns>
    abstract public DataUnion GetValue();

    /// <summary>
    /// Subclass must implement to set its field safely
    /// </summary>
    /// <param name="value">The value</param>
    abstract public void SetValue(DataUnion value);

    /// <summary>
    /// Subclass must implement to test a value
    /// </summary>
    /// <param name="value">The value</param>
    /// <param name="errorMsg">An error messages describe what value validation failed</param>
    /// <returns>True if the value is OK</returns>
    abstract public bool ValidateValue(DataUnion value, out string errorMsg);

    /// <summary>
    /// Subclasses enable or disable only their input control; the labels are left as they are.
    /// </summary>
    abstract public void Enable(bool enable);

    #endregion
    #region Error handling

    public event EventHandler ValidationError;

    protected void RaiseValidationError(string errorDescription)
    {
      // The message is built now, so the display name is the one current at the time of the error,
      // not when the queued action runs.
      string msg = string.Format("Invalid value for parameter {0}: {1}", _displayName, errorDescription);

      // sometimes this enters on the Form thread, sometimes not
      // i think this is because RaiseValidationError is entered sometimes on the Form thread and sometimes not
      // and BeginInvoke works either way
      this.BeginInvoke(new Action(
        () =>
        {
          // Queued with BeginInvoke, so the event, the focus change and the message box run on the
          // UI thread whatever thread called. The event fires before focus moves and the box is
          // shown.
          if (ValidationError != null)
            ValidationError(this, EventArgs.Empty);
          InvokeFocusAndHighlight();
          MyMessageBox.Show("Validation Error", msg);
        }
        ));
    }

    abstract protected void InvokeFocusAndHighlight();

    /// <summary>
    /// Marshals to the UI thread only when needed. BeginInvoke does not block the caller.
    /// </summary>
    public void FocusAndHighlight()
    {
      // sometimes this is entered on the Form thread or not
      // i think this is because no delay between ValidateAndGet failure
      // and call of FocusAndHighlight
      // so just be safe with a BeginInvoke
      // Invoke breaks here some time because it is called on the Form thread
      if (InvokeRequired)
        BeginInvoke(new Action(
          () => { InvokeFocusAndHighlight(); }
          ));
      else
        InvokeFocusAndHighlight();
    }

    #endregion

    #region Help callbacks

    public event EventHandler ShowHelp;

    /// <summary>
    /// Raised each time focus enters the control, so the container can show Description.
    /// </summary>
    private void ParameterControl_Enter(object sender, EventArgs e)
    {
      // when control is entered, tell the container to display our description in the help panel
      if (ShowHelp != null)
        ShowHelp(this, EventArgs.Empty);
    }

    #endregion
  }
}

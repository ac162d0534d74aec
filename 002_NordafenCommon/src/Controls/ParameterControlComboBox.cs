/*
 * Shows a fixed list of labelled choices and maps the chosen label back to its uint key. GetValue
 * reads the selection on the UI thread, looks the label up in the dictionary and returns its key;
 * SetValue does the reverse, queued to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlComboBox : ParameterControl
  {
    private Dictionary<uint, string> _bitValues;

    public ParameterControlComboBox(string displayName, string description, Dictionary<uint, string> bitValues)
      : base(displayName, description, "")
    {
      InitializeComponent();

      _bitValues = bitValues;
      // DropDownList blocks typed text, so SelectedItem is either one of the labels added below or
      // null.
      _comboBox.DropDownStyle = ComboBoxStyle.DropDownList;   

      foreach (KeyValuePair<uint, string> x in bitValues)
        _comboBox.Items.Add(x.Value);
    }

    private delegate string GetValueAsStringDelegate();

    private string GetValueAsString()
    {
      return _comboBox.SelectedItem as string;
    }
    
    public override DataUnion GetValue()
    {
      string value = Invoke(new GetValueAsStringDelegate(GetValueAsString)) as string;
      if (value == null)
        throw new ArgumentException("No value selected.");
      // The lookup is by label text, so if two keys share a label, the first match the enumeration
      // yields wins.
      foreach (KeyValuePair<uint, string> x in _bitValues)
      {
        if(x.Value == value)
        {
          DataUnion returnValue = new DataUnion();   // safe
          returnValue.UInt = x.Key;    
          return returnValue;
        }
      }
      throw new ArgumentException("No value selected."); 
    }
    
    public override void SetValue(DataUnion value)
    {
      BeginInvoke(new Action(
        () =>
        {
          // A key not in the dictionary is ignored and the current selection stays as it was.
          if (_bitValues.ContainsKey(value.UInt))
            _comboBox.SelectedItem = _bitValues[value.UInt];
        }
      ));
    }
 
    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {   
      // GetValue only ever returns keys from this dictionary, so this fails only for values
      // obtained some other way.
      if (_bitValues.ContainsKey(value.UInt))
      {
        errorMsg = "";
        return true;
      }
      else
      {
        errorMsg = "No value selected.";
        return false;
      }
    }

    public override void Enable(bool enable)
    {
      _comboBox.Enabled = enable;
    }

    protected override void InvokeFocusAndHighlight()
    {
      Focus(); // just give the control a highlight around it
    }
  }
}

/*
 * Edits a bit mask as a checked list, one entry per key of bitValues, in dictionary order. _keys
 * keeps the keys in that same order, so list index i stands for _keys[i] in both directions.
 * GetValue ORs the checked keys into DataUnion.UInt; SetValue checks each entry whose bits are all
 * set, on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// One check box per bit in bitValues (key = bit value, value = text); the value is the OR of
  /// the checked keys (DataUnion.UInt).
  /// </summary>
  public class ParameterControlBitmask : ParameterControl
  {
    private Dictionary<uint, string> _bitValues;
    private CheckedListBox _listBox = new CheckedListBox();
    private List<uint> _keys = new List<uint>();

    public ParameterControlBitmask(string displayName, string description, Dictionary<uint, string> bitValues)
      : base(displayName, description, "")
    {
      // A null dictionary gives an empty list, not an exception.
      _bitValues = bitValues ?? new Dictionary<uint, string>();
      _listBox.CheckOnClick = true;
      foreach (KeyValuePair<uint, string> x in _bitValues)
      {
        _keys.Add(x.Key);
        _listBox.Items.Add(x.Value);
      }
      _listBox.Location = new System.Drawing.Point(345, 4);
      // 17 pixels per entry plus 4; three keys give 55, and an empty list still keeps one row's
      // height.
      _listBox.Size = new System.Drawing.Size(300, Math.Max(1, _keys.Count) * 17 + 4);
      Height = _listBox.Height + 8;
      Controls.Add(_listBox);
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      value.UInt = 0;
      // Checking keys 1 and 4 yields 1 | 4 = 5.
      foreach (int i in _listBox.CheckedIndices)
        value.UInt |= _keys[i];
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      uint u = value.UInt;
      BeginInvoke(new Action(() =>
      {
        for (int i = 0; i < _keys.Count; i++)
          _listBox.SetItemChecked(i, _keys[i] != 0 && (u & _keys[i]) == _keys[i]);
      }));
    }

    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {
      errorMsg = "";
      return true;
    }

    public override void Enable(bool enable)
    {
      _listBox.Enabled = enable;
    }

    protected override void InvokeFocusAndHighlight()
    {
      _listBox.Focus();
    }
  }
}

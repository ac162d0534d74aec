/*
 * Edits a MOTOTRBO radio ID in the text box and a call type in a combo box, packed into
 * DataUnion.UInt with the call type in the top byte and the ID in the lower 24 bits. GetValue
 * checks the ID and the selection and throws ArgumentException when either is unusable. SetValue
 * splits the value back into both controls on the UI thread.
 */
using System;
using System.Windows.Forms;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// MOTOTRBO radio ID plus call type. DataUnion.UInt holds the IPv4 address the radio network
  /// uses for it: the first octet is the call type (12 radio, 13 PC, 225 group call) and the lower
  /// 24 bits the radio ID.
  /// </summary>
  public class ParameterControlMototrboId : ParameterControlSimple
  {
    private enum CallType : uint
    {
      Radio = 12,
      PC = 13,
      GroupCall = 225
    }

    /// <summary>
    /// Inclusive upper limit that GetValue enforces on the typed ID; SetValue does not check it.
    /// </summary>
    private const uint MAX_RADIO_ID = 16776415;

    private ComboBox _typeComboBox = new ComboBox();
    private SmartComboBox<CallType> _smartCallType;

    public ParameterControlMototrboId(string displayName, string description, bool enableCallType)
      : base(displayName, description, "")
    {
      _typeComboBox.Location = new System.Drawing.Point(490, 8);
      _typeComboBox.Size = new System.Drawing.Size(101, 21);
      _typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      Controls.Add(_typeComboBox);
      _typeComboBox.BringToFront();
      // Every call type shows its enum name except GroupCall, which shows "Group Call".
      _smartCallType = new SmartComboBox<CallType>(_typeComboBox, (x) => { return x == CallType.GroupCall ? "Group Call" : x.ToString(); });
      _smartCallType.AddMAny(CallType.Radio, CallType.PC, CallType.GroupCall);
      // PC stays selected until SetValue gives a known call type.
      _smartCallType.SetSelection(CallType.PC);
      // A disabled combo still takes selections from SetValue, and its selection is still packed
      // by GetValue.
      _typeComboBox.Enabled = enableCallType;
    }

    private delegate object GetSelectedItemDelegate();
    private object GetSelectedItem()
    {
      return _smartCallType.GetSelection();
    }

    public override DataUnion GetValue()
    {
      // The combo selection is read through Invoke so it comes from the UI thread; anything but a
      // CallType ends in "Call type not selected".
      object selectedItem = Invoke(new GetSelectedItemDelegate(GetSelectedItem));
      DataUnion value = new DataUnion();
      uint id;
      if (!uint.TryParse(_valueTextBox.Text.Trim(), out id))
        throw new ArgumentException("Could not parse radio ID.");
      if (id > MAX_RADIO_ID)
        throw new ArgumentException(String.Format("Radio ID cannot be more than {0}.", MAX_RADIO_ID));
      if (!(selectedItem is CallType))
        throw new ArgumentException("Call type not selected.");
      // ID 0 marks an unused entry and is kept as 0.
      value.UInt = (id == 0) ? 0 : ((uint)(CallType)selectedItem << 24) | id;
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      uint u = value.UInt;
      BeginInvoke(new Action(() =>
      {
        _valueTextBox.Text = (u & 0x00FFFFFF).ToString();
        // An unknown top byte, such as 0 from an unused entry, leaves the current call type
        // selected.
        if (Enum.IsDefined(typeof(CallType), u >> 24))
          _smartCallType.SetSelection((CallType)(u >> 24));
      }));
    }

    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {
      errorMsg = "";
      return true;
    }
  }
}

/*
 * Edits a radio ID of up to five digits and an address type chosen in a combo box, packed into one
 * uint: the ID in the low bits and Group as bit 17 (0x00020000). GetValue reads the type on the UI
 * thread, parses the ID and ORs in the flag; SetValue splits them apart again.
 */
using System;
using Nordafen.Common.Utility;
using System.Windows.Forms;

namespace Nordafen.Common.Controls
{
  public partial class ParameterControlNexedgeId : ParameterControlSimple
  {
    /// <summary>
    /// Pairs an address type with a text description.
    /// </summary>
    private class ATWrapper
    {
      private string _description;
      private AddressType _addressType;

      public string Description { get { return _description; } }
      public AddressType AddressType { get { return _addressType; } }

      public ATWrapper(AddressType addressType, string description)
      {
        _addressType = addressType;
        _description = description;
      }
    }

    /// <summary>
    /// Individual adds no bits, so an individual ID packs to its plain number.
    /// </summary>
    private enum AddressType : uint
    {
      Individual = 0x00000000U
    , Group = 0x00020000U
    }
     
    private SmartComboBox<AddressType> _smartAddressType;

    public ParameterControlNexedgeId()
      : base("", "", "")
    {
      InitializeComponent();
      _smartAddressType = new SmartComboBox<AddressType>(_typeComboBox, (x) => { return x.ToString();  });
      _smartAddressType.AddMAny(AddressType.Individual, AddressType.Group);
      _smartAddressType.SetSelection(AddressType.Individual);
    }

    public ParameterControlNexedgeId(string displayName, string description, bool enableAddressType)
      : base(displayName, description, "")
    {      
      InitializeComponent();
      _smartAddressType = new SmartComboBox<AddressType>(_typeComboBox, (x) => { return x.ToString();  });
      _smartAddressType.AddMAny(AddressType.Individual, AddressType.Group);
      _smartAddressType.SetSelection(AddressType.Individual);
      // Only this constructor can lock the type box; Enable from the base class touches only the
      // text box.
      _typeComboBox.Enabled = enableAddressType;
      _typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;  
    }      

    private delegate object GetSelectedItemDelegate();
    private object GetSelectedItem()
    {
      return _smartAddressType.GetSelection();
    }

    public override DataUnion GetValue()
    {
      object selectedItem = (object)Invoke(new GetSelectedItemDelegate(GetSelectedItem));
           
      DataUnion value = new DataUnion();

      try
      {
        value.UInt = uint.Parse(_valueTextBox.Text);
      }
      catch
      {
        throw new ArgumentException("Could not parse radio ID.");
      }
      
      // 99999 is below 0x20000 (131072), so any accepted ID leaves the Group bit free; for
      // example, 1234 as Group packs to 132306.
      if (value.UInt > 99999)
        throw new ArgumentException("Radio ID cannot be more than 5 digits.");   
           
      if(selectedItem is AddressType)
        value.UInt = value.UInt | (UInt32)(AddressType)selectedItem;
      else
        throw new ArgumentException("Address type not selected.");   
      
      return value; 
    }

    public override void SetValue(DataUnion value)
    { 
      BeginInvoke(new Action(
        () =>
        {
          // The 0x1FFFF mask keeps the 17 bits below the Group flag, so 132306 shows 1234 and
          // selects Group.
          _valueTextBox.Text = ((UInt32)(value.UInt & 0x0001FFFF)).ToString();

          if ((value.UInt & 0x00020000) > 0)
            _smartAddressType.SetSelection(AddressType.Group);
          else
            _smartAddressType.SetSelection(AddressType.Individual);           
        }
      ));          
    }

    /// <summary>
    /// Range and type are already enforced by GetValue, which throws on failure, so every value is
    /// accepted here.
    /// </summary>
    public override bool ValidateValue(DataUnion value, out string errorMsg)
    {
      errorMsg = "";
      return true;
    }
  }
}

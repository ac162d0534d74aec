/*
 * Edits a circular area as "latitude, longitude, radius", parsed straight into DataUnion.DDU.
 * Numbers use the invariant culture, so the decimal point is always "." whatever the system
 * locale, and SetValue writes the same form back. ValidateValue checks the coordinate ranges but
 * not the radius.
 */
using System;
using System.Globalization;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Circle waypoint typed as "latitude, longitude, radius" (DataUnion.DDU: Double1 latitude,
  /// Double2 longitude, UInt radius).
  /// </summary>
  public class ParameterControlWaypoint : ParameterControlSimple
  {
    private const string FORMAT = "The value must be in the format \"latitude, longitude, radius\"";

    public ParameterControlWaypoint(String displayName, String description)
      : base(displayName, description, "(latitude, longitude, radius)")
    {
    }

    public override DataUnion GetValue()
    {
      DataUnion value = new DataUnion();
      // Splitting on commas is why a decimal comma cannot be used; "52,5, 13.4, 100" gives four
      // parts and is refused.
      string[] parts = _valueTextBox.Text.Split(',');
      // The out arguments write directly into value.DDU, so a failure part-way leaves earlier
      // fields filled before the throw.
      if (parts.Length != 3
        || !double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value.DDU.Double1)
        || !double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value.DDU.Double2)
        || !uint.TryParse(parts[2].Trim(), out value.DDU.UInt))
        throw new ArgumentException(FORMAT);
      return value;
    }

    public override void SetValue(DataUnion value)
    {
      string newValue = String.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", value.DDU.Double1, value.DDU.Double2, value.DDU.UInt);
      BeginInvoke(new Action(() => { _valueTextBox.Text = newValue; }));
    }

    public override bool ValidateValue(DataUnion value, out String errorMsg)
    {
      // The limits are inclusive: 90 and -180 pass, 90.1 does not.
      if (value.DDU.Double1 < -90 || value.DDU.Double1 > 90)
        errorMsg = "Latitude must be between -90 and 90 degrees.";
      else if (value.DDU.Double2 < -180 || value.DDU.Double2 > 180)
        errorMsg = "Longitude must be between -180 and 180 degrees.";
      else
        errorMsg = "";
      return errorMsg == "";
    }
  }
}

using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Controls
{
  /// <summary>
  /// Shows which polygon a polygon segment holds (DataUnion.PolygonSegment); polygons come from a
  /// polygon file.
  /// </summary>
  public class ParameterControlPolygon : ParameterControlSegment
  {
    public ParameterControlPolygon(string displayName, string description)
      : base(displayName, description, new DataUnion { PolygonSegment = PolygonSegment.Empty() })
    {
    }

    protected override string Describe(DataUnion value)
    {
      return value.PolygonSegment.IsValid() ? String.Format("Polygon ID {0}", value.PolygonSegment.PolygonID) : "No Polygon";
    }
  }
}

/*
 * Holds a decoded position for FormDataView's Latitude and Longitude.
 */
using System;

namespace Nordafen.FormsLib
{
    public class GpsDataViewItem : DataViewItemBase
    {
        private double _latitude;
        private double _longitude;

        public double Latitude
        {
            get { return _latitude; }
        }

        public double Longitude
        {
            get { return _longitude; }
        }

        /// <summary>
        /// Hidden from text descriptions; the position is exposed through FormDataView instead.
        /// </summary>
        public override bool Display
        {
            get
            {
                return false;
            }
        }

        public override string ValueString
        {
            // Five decimals with degree signs in the current culture's number format; for example,
            // 51.5 and -0.12 give "51.50000°, -0.12000°".
            get { return String.Format("{0:F5}°, {1:F5}°", _latitude, _longitude); }
        }

        public GpsDataViewItem(FieldItemDef itemDef, double latitude, double longitude) : base(itemDef)
        {
            _latitude = latitude;
            _longitude = longitude;
        }
    }
}

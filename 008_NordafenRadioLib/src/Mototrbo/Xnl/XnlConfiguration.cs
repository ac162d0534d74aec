/*
 * Mutable holder for the XNL device type, set at construction and changeable afterward through its
 * property.
 */
using Nordafen.Common;

namespace Nordafen.RadioLib.Mototrbo.Xnl
{
	public class XnlConfiguration
	{
		private XnlDeviceType _xnlDeviceType;
		public XnlDeviceType XnlDeviceType { get { return _xnlDeviceType; } set { _xnlDeviceType = value; } }

		public XnlConfiguration(XnlDeviceType xnlDeviceType)
		{
			_xnlDeviceType = xnlDeviceType;
		}
	}
}

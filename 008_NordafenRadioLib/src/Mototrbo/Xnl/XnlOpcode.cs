namespace Nordafen.RadioLib.Mototrbo.Xnl
{
    /// <summary>
    /// The values 0x0001 and 0x000A are not members. Requests and replies are adjacent numbers,
    /// such as AUTH_KEY_REQUEST 0x0004 and AUTH_KEY_REPLY 0x0005.
    /// </summary>
    public enum XnlOpcode
    {
        XNL_MASTER_STATUS_BRDCST = 0x0002,   // Broadcasts the Master's active IP address, port numbers and feature set to devices on the network.
        XNL_DEVICE_MASTER_QUERY = 0x0003,   // Allows devices to query the XNL Master for its current status.
        XNL_DEVICE_AUTH_KEY_REQUEST = 0x0004,   // Sent from devices to the XNL Master to request an authentication key unique to their device type.
        XNL_DEVICE_AUTH_KEY_REPLY = 0x0005,   // Sent from the XNL master to requesting devices. It contains the key as well as the requested device's UID and device type.
        XNL_DEVICE_CONN_REQUEST = 0x0006,   // Sent from a device to the XNL master to request a connection.
        XNL_DEVICE_CONN_REPLY = 0x0007,   // Sent from the XNL master to a requesting device. It indicates either that a connection is accepted (0x0001) or denied (0x0000).
        XNL_DEVICE_SYSMAP_REQUEST = 0x0008,   // Requested periodically by authenticated, connected devices to the XNL Manager of record; this reports on devices that are active in a multi-site system.
        XNL_DEVICE_SYSMAP_BRDCST = 0x0009,   // Broadcast by the XNL Manager of record to devices on the sub-network to report on active System Servers in a multi-site system.
        XNL_DATA_MSG = 0x000B,   // To send or receive XCMP command/response messages.
        XNL_DATA_MSG_ACK = 0x000C,   // To acknowledge a device's receipt of an XNL data message.
    }

}

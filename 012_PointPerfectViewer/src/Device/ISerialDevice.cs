using System;
using System.Collections.Generic;
using System.Linq;
using Nordafen.Ublox.Protocol;

namespace PointPerfectViewer.Device
{
    /// <summary>
    /// Device contract for a serial-connected receiver: MessageReceived delivers each message
    /// tagged with its UBClassID and payload bytes, and SendBytes reports failure through its
    /// return value. Start asks the device to gather what it needs to run, Stop cancels outstanding
    /// requests, and IsConnected gives the current connection state.
    /// </summary>
    public interface ISerialDevice
    {
        /// <summary>
        /// Attempts to send the provided bytes to the device.
        /// </summary>
        /// <param name="bytes">The bytes to send.</param>
        /// <returns>True if successful, false otherwise.</returns>
        bool SendBytes(byte[] bytes);


        /// <summary>
        /// Event raised when a message is received from the device.
        /// </summary>
        event Action<UBClassID, byte[]> MessageReceived;


        /// <summary>
        /// Gets the status of the GPS signal from the device.
        /// </summary>
        /// <returns>The GPS signal status.</returns>
        PointPerfectLib.GPSSignalStatus GetGPSSignalStatus();

        /// <summary>
        /// Gets the current configuration of the device.
        /// </summary>
        PointPerfectLib.DeviceConfig Config { get; }

        /// <summary>
        /// Processes the serial port for the device.
        /// </summary>
        void Process();

        /// <summary>
        /// Gets relevant status items of interest from the device and it's current state.
        /// </summary>
        /// <returns>The relevant status items.</returns>
        IEnumerable<PointPerfectLib.StatusItemData> GetStatusItems();

        /// <summary>
        /// This instructs the device to gather needed information to run. This could be the configuration, version information,
        /// or other initilizaiton procedures.
        /// </summary>
        void Start();

        /// <summary>
        /// Gives whether or not the device is currently connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// This instructs the device to stop current running any requests outstanding. This could be
        /// cleanup or other procedures.
        /// </summary>
        void Stop();
    }
}

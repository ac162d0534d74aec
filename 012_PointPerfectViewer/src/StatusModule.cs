/*
 * Builds a StatusMessage each time the timer fires and raises StatusUpdates with it. While the
 * device is started and present, it fills in the GPS signal and forwards the position to
 * NtripModule. It also adds base or rover RTK status for a UbxDevice and collects the device's
 * status items. Otherwise the message goes out with no items.
 */
using System;
using System.Collections.Generic;
using Current;
using PointPerfectLib;
using Nordafen.Common.Utility;

namespace PointPerfectViewer
{
    public class StatusModule : IModule
    {
        private readonly TTimer _timer = new TTimer(1000, false).ForceFire();

        public string Name => "Status";

        public event Action<StatusMessage> StatusUpdates;

        public void Initialize()
        {
        }

        public void Process()
        {
            var status = new StatusMessage() { RtkStatus = new RtkSignalStatus() };

            if (_timer.HasFired(true))
            {
                if (CPU.M<DeviceManager>().IsStarted)
                {
                    var device = CPU.M<DeviceManager>().Device;
                    if (device != null)
                    {
                        status.GPSSignal = device.GetGPSSignalStatus();

                        // The position is forwarded only when both latitude and longitude are
                        // present.
                        if(status.GPSSignal?.Latitude != null && status.GPSSignal?.Longitude != null)
                        {
                            CPU.M<NtripModule>().SupplyLocation(status.GPSSignal.Latitude.Value, status.GPSSignal.Longitude.Value);
                        }

                        // The base and rover checks are independent, so a config marked as both
                        // gets both statuses.
                        if (device.Config.IsRtkBase)
                        {
                            if (device is Device.UbxDevice d)
                            {
                                status.RtkStatus.BaseRTKStatus = d.GetRtkBaseStatus();
                            }
                        }
                        
                        if(device.Config.IsRtkRover)
                        {
                            if(device is Device.UbxDevice d)
                            {
                                status.RtkStatus.RoverRTKStatus = d.GetRtkRoverStatus();
                            }
                        }

                        status.StatusItems.AddRange(device.GetStatusItems());
                    }                   
                }                

                // Raised even while the device is stopped, so listeners still receive a message on
                // each firing.
                StatusUpdates?.Invoke(status);
            }
        }

        public void Shutdown()
        {

        }
    }
}

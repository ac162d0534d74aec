using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nordafen.Ublox.Communication;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;
using PointPerfectLib;

namespace PointPerfectViewer.Device
{
    /// <summary>
    /// UbloxSerial with request/response helpers: a reply is matched to its request by class (an
    /// ACK by the class and ID it acknowledges). The logs receive raw bytes, UBX, NMEA and RTCM
    /// traffic and this class's own request failures.
    /// </summary>
    public class EnhancedUbloxSerial : UbloxSerial
    {
        private readonly PPLog _requestLog;
        private readonly List<Func<UBClassID, byte[], bool>> _waiters = new List<Func<UBClassID, byte[], bool>>();

        public new event Action<UBClassID, byte[]> UbloxMessageFound;

        public EnhancedUbloxSerial(int comPort, int baudrate, PPLog rawLog, PPLog ubxLog, PPLog nmeaLog, PPLog rtcmLog, PPLog requestLog)
            : base(comPort, baudrate, m => Logging.Write(rawLog, m), m => Logging.Write(ubxLog, m), m => Logging.Write(nmeaLog, m), m => Logging.Write(rtcmLog, m))
        {
            _requestLog = requestLog;
            base.UbloxMessageFound += message =>
            {
                lock (_waiters)
                    _waiters.RemoveAll(w => w(message.Item1, message.Item2));
                UbloxMessageFound?.Invoke(message.Item1, message.Item2);
            };
        }

        /// <summary>
        /// Returns false instead of throwing when the port cannot be opened.
        /// </summary>
        public new bool Open()
        {
            try
            {
                base.Open();
                return true;
            }
            catch (Exception ex)
            {
                Logging.Write(_requestLog, "Could not open " + PortName + ": " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Sends the request and waits for a reply of type T, sending again after each time-out.
        /// For T = UbxAckAck the reply is the ACK for the request; an ACK-NAK throws, as does the
        /// last time-out.
        /// </summary>
        public async Task<T> GetResponse<T>(UbloxMessage request, int timeoutMs = 1000, int attempts = 3) where T : UbloxMessage
        {
            var expected = ((UbloxMessage)Activator.CreateInstance(typeof(T))).ClassID;
            for (int attempt = 0; attempt < attempts; attempt++)
            {
                var reply = new TaskCompletionSource<UbloxMessage>();
                Func<UBClassID, byte[], bool> waiter = (classId, payload) =>
                {
                    if (expected == UBClassID.ACK_ACK)
                    {
                        if ((classId != UBClassID.ACK_ACK && classId != UBClassID.ACK_NAK) || payload.Length < 2
                            || payload[0] != (byte)((ushort)request.ClassID >> 8) || payload[1] != (byte)request.ClassID)
                            return false;
                        if (classId == UBClassID.ACK_NAK)
                            reply.TrySetException(new Exception(request.ClassID + " was refused (ACK-NAK)."));
                        else
                            reply.TrySetResult(new UbxAckAck());
                        return true;
                    }
                    if (classId != expected)
                        return false;
                    reply.TrySetResult(UbloxMessage.Parse(classId, payload));
                    return true;
                };
                lock (_waiters)
                    _waiters.Add(waiter);
                Send(request);
                if (await Task.WhenAny(reply.Task, Task.Delay(timeoutMs)) == reply.Task)
                    return (T)await reply.Task;
                lock (_waiters)
                    _waiters.Remove(waiter);
            }
            Logging.Write(_requestLog, "No reply of type " + expected + " to " + request.ClassID);
            throw new TimeoutException("No reply to " + request.ClassID + " from " + PortName + ".");
        }

        /// <summary>
        /// The chip ID from MON-VER (e.g. "ZED-F9P"), or "" when the receiver does not answer.
        /// </summary>
        public async Task<string> PollChipType()
        {
            try
            {
                var version = await GetResponse<UbxMonVer>(new UbxPoll(UBClassID.MON_VER));
                return version.GetChipId() ?? "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        public async Task SetConfigValue(uint key, ulong value)
        {
            await GetResponse<UbxAckAck>(new UbxCfgValSet(UbxCfgLayerFlags.RAM).Add(key, value));
        }

        /// <summary>
        /// The value in the RAM layer, or null when there is no answer.
        /// </summary>
        public async Task<ulong?> GetConfigValue(uint key)
        {
            try
            {
                var response = await GetResponse<UbxCfgValGetResponse>(new UbxCfgValGetRequest(UbxCfgLayer.RAM).Add(key));
                return response.TryGetValue(key, out var value) ? value : (ulong?)null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

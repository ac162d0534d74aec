/*
 * Pairs requests sent to the device with replies passed in through CheckDeviceMessages. Request
 * registers a completion source keyed by the awaited class ID in a locked list, sends the frame
 * and waits up to two seconds. CheckDeviceMessages completes and removes every waiter for an
 * arriving ID, rebuilding the frame from that ID and its payload.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nordafen.Ublox.Protocol;
using Nordafen.Ublox.Protocol.Messages;

namespace PointPerfectViewer.Device
{
    /// <summary>
    /// Lets windows poll the running device: a request is sent through the device and the next
    /// message of the awaited class is returned as a complete UBX frame, or null after a time-out.
    /// </summary>
    public class DeviceMessageHandler
    {
        private const int TimeoutMs = 2000;
        /// <summary>
        /// Several callers may wait on the same ID; one reply completes all of them.
        /// </summary>
        private readonly List<KeyValuePair<UBClassID, TaskCompletionSource<byte[]>>> _waiting = new List<KeyValuePair<UBClassID, TaskCompletionSource<byte[]>>>();

        public ISerialDevice Device { get; set; }

        public void CheckDeviceMessages(UBClassID id, byte[] payload)
        {
            lock (_waiting)
            {
                foreach (var w in _waiting.FindAll(x => x.Key == id))
                    w.Value.TrySetResult(new UbxGeneric(id, payload).Format());
                _waiting.RemoveAll(x => x.Key == id);
            }
        }

        public Task<byte[]> Poll(UBClassID id)
        {
            return Request(id, new UbxPoll(id).Format());
        }

        public Task<byte[]> GetConfig(uint[] keys)
        {
            var request = new UbxCfgValGetRequest(UbxCfgLayer.RAM);
            foreach (var key in keys)
                request.Add(key);
            return Request(UBClassID.CFG_VALGET, request.Format());
        }

        private async Task<byte[]> Request(UBClassID reply, byte[] frame)
        {
            // Device is read once, so the same device is used for the whole request; with no
            // device the result is null and nothing is sent.
            var device = Device;
            if (device == null)
                return null;
            // The waiter is registered before sending, so a reply that arrives before the await
            // still completes it.
            var entry = new KeyValuePair<UBClassID, TaskCompletionSource<byte[]>>(reply, new TaskCompletionSource<byte[]>());
            lock (_waiting)
                _waiting.Add(entry);
            // If sending fails or the delay finishes first, the waiter is removed and null is
            // returned, so a later reply finds no waiter.
            if (device.SendBytes(frame) && await Task.WhenAny(entry.Value.Task, Task.Delay(TimeoutMs)) == entry.Value.Task)
                return entry.Value.Task.Result;
            lock (_waiting)
                _waiting.Remove(entry);
            return null;
        }
    }
}

/*
 * Moves RTCM correction messages between a base and its rovers. When the configured mode needs it,
 * Start joins the Ably channel named in the configuration and subscribes to it. It also launches a
 * loop that publishes outgoing corrections in batches; without Ably, SendRtcmMessage hands each
 * message straight back through RtcmMessageReceived. Process, called repeatedly, publishes pings:
 * a rover announces its connection id every 15 s, and the base pings only while a rover is live.
 * Incoming rover pings fill a shared dictionary that gates both base pings and outgoing
 * corrections, and incoming base pings stamp LastPingReceivedFromBase.
 */
using IO.Ably;
using IO.Ably.Realtime;
using Current;
using Newtonsoft.Json;
using PointPerfectLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime;
using System.Threading.Tasks;
using Nordafen.Common;
using Nordafen.Common.Core;
using Nordafen.Common.Utility;
using Nordafen.EvlaLio;

namespace PointPerfectViewer
{
    public class RtkChannel : IModule
    {
        #region const & singletons

        private const string Key = "YOUR_ABLY_API_KEY";
        private const string CorrectionsMessageName = "RTCM Corrections";
        private const string BasePingMessageName = "Base Ping";
        private const string RoverPingMessageName = "Rover Ping";

        #endregion const & singletons

        #region properties

        private AblyRealtime _realTime;
        private IRealtimeChannel _channel;

        public string Name => "RTK Channel";

        public bool UsesAbly { get; private set; }

        public bool IsRover { get; private set; }

        public bool IsBase => !IsRover;

        public event Action<List<byte[]>> RtcmMessageReceived;

        public DateTime? LastPingReceivedFromBase { get; set; }

        /// <summary>
        /// Counts rovers whose last ping is under 30 s old, so with rovers pinging every 15 s one
        /// lost ping is tolerated. For example, a ping 29 s old counts and one 30 s old does not.
        /// Entries are never removed, only aged out of the count.
        /// </summary>
        public int RoversConnectedCount
        {
            get
            {
                // Takes the same lock as the writer in ProcessIncomingAblyMessage, so counting and
                // inserting never overlap.
                lock (_roversConnected)
                {
                    return _roversConnected.Where(r => (DateTime.Now - r.Value).TotalSeconds < 30).Count();
                }
            }
        }

        private bool _running = false;
        private readonly TTimer _roverPingTimer = new TTimer(TimeSpan.FromSeconds(15), true);
        private readonly TTimer _basePingTimer = new TTimer(TimeSpan.FromSeconds(15), true);
        /// <summary>
        /// Maps a rover's connection id, as carried in its ping, to the time that ping arrived.
        /// </summary>
        private Dictionary<string, DateTime> _roversConnected = new Dictionary<string, DateTime>();


        /// <summary>
        /// Prefixes each Ably log line with the activity it belongs to; Default writes the message
        /// unchanged.
        /// </summary>
        private static readonly Action<LogType, string> Log = (log, message) =>
        {
            switch (log)
            {
                case LogType.Setup:
                    Logging.Write(PPLog.Ably, $"Setup:-> {message}");
                    break;
                case LogType.Publish:
                    Logging.Write(PPLog.Ably, $"Publish:-> {message}");
                    break;
                case LogType.Subscribe:
                    Logging.Write(PPLog.Ably, $"Subscribe:-> {message}");
                    break;
                case LogType.Default:
                    Logging.Write(PPLog.Ably, message);
                    break;
                default:
                    break;
            }
        };

        private enum LogType
        {
            Setup,
            Publish,
            Subscribe,
            Default
        }
        #endregion properties

        #region outgoing msgs

        private readonly TTimer _msgOutTimer = new TTimer(TimeSpan.FromSeconds(5), true);
        private readonly List<byte[]> _msgsPool = new List<byte[]>();

        #endregion outgoing msgs

        #region life cycle

        public void Initialize() { }

        public void Shutdown()
        {
            Stop();
        }

        public void Start()
        {
            UsesAbly = CPU.C.Rtk.Mode.IsStandAlone();
            IsRover = CPU.C.Rtk.Mode.UsesRover();

            _running = true;
            if (UsesAbly)
            {
                Log(LogType.Setup, $"Subscribing to channel {CPU.C.Rtk.ChannelName}.");
                // AutoConnect is off so the connection opens at the explicit Connect below.
                // EchoMessages off keeps this client's own pings and corrections from being
                // delivered back to it.
                _realTime = new AblyRealtime(new ClientOptions(Key) { AutoConnect = false, EchoMessages = false });

                _realTime.Connect();

                _realTime.Connection.On((args) =>
                {
                    Log(LogType.Setup, $"Connection State Change: {args.Previous} -> {args.Current}");
                });

                _channel = _realTime.Channels.Get(CPU.C.Rtk.ChannelName);

                _channel.On((args) =>
                {
                    Log(LogType.Setup, $"Channel State Change: {args.Previous} -> {args.Current}");
                });

                _channel.Subscribe(ProcessIncomingAblyMessage);

                // The send loop runs only while _running is true, which is why _running is set
                // before this point; Stop clears it and the loop exits after its current pass.
                var task = new Task(() => { SendPooledMessages(); }); task.Start();
            }
        }

        public void Process()
        {
            if (CPU.M<DeviceManager>().IsStarted)
            {
                if (UsesAbly)
                {
                    if (IsRover)
                    {
                        if (_roverPingTimer.HasFired(true))
                        {
                            // The base stores this connection id as the key for this rover.
                            _channel.Publish(RoverPingMessageName, _realTime.Connection.Id);
                        }
                    }

                    if (IsBase)
                    {
                        if (_basePingTimer.HasFired(true))
                        {
                            // An idle base with no live rover publishes no ping.
                            if(RoversConnectedCount > 0)
                            {
                                _channel.Publish(BasePingMessageName, _realTime.Connection.Id);
                            }
                        }
                    }
                }
            }
        }

        public void Stop()
        {
            _running = false;
            if (UsesAbly)
            {
                _realTime.Close();
            }
        }

        private void ProcessIncomingAblyMessage(IO.Ably.Message message)
        {
            try
            {
                switch (message.Name)
                {
                    case CorrectionsMessageName:
                        // The corrections payload is a JSON array of Base64 strings, one per RTCM
                        // message, which are trimmed and decoded in order.
                        var messages =
                            JsonConvert.DeserializeObject<string[]>(message.Data.ToString());

                        var list = new List<byte[]>();
                        foreach (var m in messages)
                        {
                            var actualMessage = m.Trim();
                            list.Add(Convert.FromBase64String(actualMessage));
                        }

                        if (list.Count > 0)
                        {
                            RtcmMessageReceived?.Invoke(list);
                            Log(LogType.Subscribe, $"{list.Count} messages received.");
                        }
                        break;

                    case BasePingMessageName:
                        LastPingReceivedFromBase = DateTime.Now;
                        break;

                    case RoverPingMessageName:
                        var guid = message.Data.ToString();
                        lock (_roversConnected)
                        {
                            // A repeated ping from the same rover only refreshes its time.
                            _roversConnected[guid] = DateTime.Now;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Bad JSON, bad Base64 or missing data lands here. The whole batch is dropped,
                // since the event is raised only after every string has decoded.
                Log(LogType.Subscribe, "Error occured while parsing data. " + ex.Message);
            }
        }

        #endregion life cycle

        #region Message Out

        public void SendRtcmMessage(byte[] message)
        {
            if (UsesAbly)
            {
                // Corrections are dropped, not queued, while no rover has pinged within the last
                // 30 s.
                if (RoversConnectedCount == 0)
                {
                    return;
                }

                lock (_msgsPool)
                {
                    _msgsPool.Add(message);
                    Log(LogType.Publish, $"Message added to MsgPool. {_msgsPool.Count} messages in MsgPool.");
                }
            }
            else
            {
                // Without Ably, the message is delivered locally at once as a one-item list.
                RtcmMessageReceived?.Invoke(new List<byte[]> { message });
            }
        }

        private async Task SendPooledMessages()
        {
            while (_running)
            {
                List<byte[]> toBeSent = null;
                lock (_msgsPool)
                {
                    // A batch goes out when the 5-second timer has fired and the pool holds
                    // anything. It also goes out at once when the pool passes 100 messages, e.g.
                    // on the 101st add.
                    if ((_msgOutTimer.HasFired(true) && _msgsPool.Count > 0) || _msgsPool.Count > 100)
                    {
                        // The pool is copied and cleared under the lock, and publishing happens
                        // after the lock is released. This lets SendRtcmMessage keep adding while
                        // the network call is pending.
                        toBeSent = new List<byte[]>(_msgsPool);
                        _msgsPool.Clear();
                    }
                }

                if (toBeSent != null)
                {
                    try
                    {
                        Log(LogType.Publish, $"Sending {toBeSent.Count} messages.");
                        await _channel.PublishAsync(CorrectionsMessageName, toBeSent);
                        Log(LogType.Publish, "Successfully sent all messages.");
                    }
                    catch (Exception ex)
                    {
                        // A failed batch is logged and not retried, so its messages are lost.
                        Log(LogType.Publish, "Failed. " + ex.Message);
                    }
                }

                await Task.Delay(10);
            }
        }

        #endregion Message Out
    }
}

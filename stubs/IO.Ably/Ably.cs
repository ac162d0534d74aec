// Stand-in for the Ably realtime client library (IO.Ably), which NuGet does not serve here.
// It holds only the members RtkChannel calls and does real publish/subscribe between processes
// through the relay stubs/ably_relay.py on 127.0.0.1:17017 (one JSON object per line). Any key
// is accepted; each connection gets an Id from the relay.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using IO.Ably.Realtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IO.Ably
{
    public class ClientOptions
    {
        public ClientOptions(string key) { Key = key; }
        public string Key { get; }
        public bool AutoConnect { get; set; } = true;
        public bool EchoMessages { get; set; } = true;
    }

    public class Message
    {
        public string Name { get; set; }
        public object Data { get; set; }
    }

    public class AblyRealtime
    {
        internal const string RelayHost = "127.0.0.1";
        internal const int RelayPort = 17017;
        private readonly ClientOptions _options;
        private readonly Dictionary<string, RealtimeChannel> _channels = new Dictionary<string, RealtimeChannel>();
        private TcpClient _tcp;
        private StreamWriter _writer;
        private volatile bool _closed;

        public AblyRealtime(ClientOptions options)
        {
            _options = options;
            Channels = new RealtimeChannels(this);
            if (options.AutoConnect)
                Connect();
        }

        public Connection Connection { get; } = new Connection();
        public RealtimeChannels Channels { get; }

        public void Connect()
        {
            _closed = false;
            new Thread(Run) { IsBackground = true, Name = "Ably relay" }.Start();
        }

        public void Close()
        {
            _closed = true;
            _tcp?.Close();
            Connection.SetState(ConnectionState.Closed);
        }

        internal RealtimeChannel GetChannel(string name)
        {
            lock (_channels)
            {
                if (!_channels.TryGetValue(name, out var channel))
                {
                    _channels[name] = channel = new RealtimeChannel(this, name);
                    // The relay attaches the channel as soon as it is fetched. The Ably library
                    // attaches on Subscribe or on an explicit Attach instead.
                    Send(new JObject { ["op"] = "attach", ["channel"] = name });
                }
                return channel;
            }
        }

        internal bool Send(JObject message)
        {
            lock (this)
            {
                if (_writer == null)
                    return false;
                try { _writer.WriteLine(message.ToString(Formatting.None)); _writer.Flush(); return true; }
                catch (IOException) { return false; }
            }
        }

        private void Run()
        {
            while (!_closed)
            {
                try
                {
                    Connection.SetState(ConnectionState.Connecting);
                    _tcp = new TcpClient(RelayHost, RelayPort);
                    var reader = new StreamReader(_tcp.GetStream(), Encoding.UTF8);
                    lock (this)
                        _writer = new StreamWriter(_tcp.GetStream(), new UTF8Encoding(false));
                    Send(new JObject { ["op"] = "hello", ["key"] = _options.Key, ["echo"] = _options.EchoMessages });
                    lock (_channels)
                        foreach (var name in _channels.Keys)
                            Send(new JObject { ["op"] = "attach", ["channel"] = name });
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var m = JObject.Parse(line);
                        switch ((string)m["op"])
                        {
                            case "connected":
                                Connection.Id = (string)m["id"];
                                Connection.SetState(ConnectionState.Connected);
                                break;
                            case "attached":
                                lock (_channels)
                                    if (_channels.TryGetValue((string)m["channel"], out var attached))
                                        attached.SetState(ChannelState.Attached);
                                break;
                            case "message":
                                RealtimeChannel channel;
                                lock (_channels)
                                    _channels.TryGetValue((string)m["channel"], out channel);
                                channel?.Deliver(new Message { Name = (string)m["name"], Data = (string)m["data"] });
                                break;
                        }
                    }
                }
                catch (Exception) { }
                lock (this)
                    _writer = null;
                if (_closed)
                    break;
                Connection.SetState(ConnectionState.Disconnected);
                Thread.Sleep(5000);
            }
        }
    }
}

namespace IO.Ably.Realtime
{
    public enum ConnectionState { Initialized, Connecting, Connected, Disconnected, Closed }

    public enum ChannelState { Initialized, Attaching, Attached, Detached }

    public class StateChange<T>
    {
        public T Previous { get; set; }
        public T Current { get; set; }
    }

    public class Connection
    {
        private Action<StateChange<ConnectionState>> _handler;
        private ConnectionState _state;

        public string Id { get; internal set; }

        public void On(Action<StateChange<ConnectionState>> handler) { _handler += handler; }

        internal void SetState(ConnectionState state)
        {
            var previous = _state;
            _state = state;
            if (previous != state)
                _handler?.Invoke(new StateChange<ConnectionState> { Previous = previous, Current = state });
        }
    }

    public class RealtimeChannels
    {
        private readonly AblyRealtime _realtime;
        internal RealtimeChannels(AblyRealtime realtime) { _realtime = realtime; }
        public IRealtimeChannel Get(string name) => _realtime.GetChannel(name);
    }

    public interface IRealtimeChannel
    {
        void On(Action<StateChange<ChannelState>> handler);
        void Subscribe(Action<Message> handler);
        void Publish(string name, object data);
        Task PublishAsync(string name, object data);
    }

    internal class RealtimeChannel : IRealtimeChannel
    {
        private readonly AblyRealtime _realtime;
        private readonly string _name;
        private Action<StateChange<ChannelState>> _stateHandler;
        private Action<Message> _handler;
        private ChannelState _state;

        internal RealtimeChannel(AblyRealtime realtime, string name) { _realtime = realtime; _name = name; }

        public void On(Action<StateChange<ChannelState>> handler) { _stateHandler += handler; }

        public void Subscribe(Action<Message> handler) { _handler += handler; }

        /// <summary>
        /// A string is sent as it is; any other object as its JSON text. Publish drops the message
        /// while the relay is not connected; PublishAsync fails instead.
        /// </summary>
        public void Publish(string name, object data) { Send(name, data); }

        public Task PublishAsync(string name, object data) => Task.Run(() =>
        {
            if (!Send(name, data))
                throw new IOException("Not connected to the channel relay.");
        });

        /// <summary>
        /// While the relay is not connected, nothing is queued. The Ably library by default queues
        /// the message until the connection is made.
        /// </summary>
        private bool Send(string name, object data)
        {
            var text = data as string ?? JsonConvert.SerializeObject(data);
            return _realtime.Send(new JObject { ["op"] = "publish", ["channel"] = _name, ["name"] = name, ["data"] = text });
        }

        internal void Deliver(Message message) { _handler?.Invoke(message); }

        internal void SetState(ChannelState state)
        {
            var previous = _state;
            _state = state;
            _stateHandler?.Invoke(new StateChange<ChannelState> { Previous = previous, Current = state });
        }
    }
}

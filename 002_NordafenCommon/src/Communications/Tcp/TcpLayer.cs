/*
 * Bottom layer that moves raw byte arrays over one TCP socket, either connecting out itself or
 * wrapping a socket handed in by a server. The stack's worker drives it through OnStart,
 * OnPeriodic and OnFinish. While disconnected, OnPeriodic starts asynchronous connect attempts;
 * while connected, it passes queued received bytes up and keeps one receive pending. Socket
 * callbacks run on other threads and share the socket, the pending-operation handles and the
 * received queue with the worker, so each of them takes the lock on this instance. Sends run
 * synchronously through WriteToSocket.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Tcp {
    public class TcpLayer : CommunicationLayer<byte[]> {
        public event EventHandler<EventArgs<bool>> ConnectResult;

        private const int SOCKET_READ_BUFFER_SIZE = 2048;
        private const int MAX_READS_PER_CYCLE = 10;

        private Socket _socket;
        private bool _showConnectionFailMessage = true;
        /// <summary>
        /// Earliest time for the next connect attempt; it starts at the construction time so the
        /// first OnPeriodic can connect at once.
        /// </summary>
        private DateTime _nextConnectAttempt = DateTime.Now;

        public bool IsClientSide { get; private set; }

        public TcpConfiguration Configuration { get; set; }

        public bool ResolveFailed { get; private set; }

        /// <summary>
        /// Prefers the unresolved host name when one is configured. Any failure, such as there
        /// being no socket yet, gives an empty string.
        /// </summary>
        public string RemoteIPAddress {
            get {
                try {
                    if(!string.IsNullOrEmpty(Configuration.Unresolved)) return Configuration.Unresolved;
                    return (_socket.RemoteEndPoint as IPEndPoint).Address.ToString();
                } catch {
                    return "";
                }
            }
        }

        /// <summary>
        /// Non-null while a BeginConnect is outstanding; ConnectCallback and OnFinish clear it.
        /// </summary>
        private IAsyncResult _connectAsyncResult;

        /// <summary>
        /// Non-null while a receive is outstanding, which keeps ReadFromSocket from starting a
        /// second receive into the single read buffer.
        /// </summary>
        private IAsyncResult _readAsyncResult = null;
        private byte[] _socketReadBuffer = new byte[SOCKET_READ_BUFFER_SIZE];
        /// <summary>
        /// Byte chunks filled by ReadCallback on a socket thread and drained on the worker thread
        /// by HandleReceivedBytes.
        /// </summary>
        private Queue<byte[]> _receivedQueue = new Queue<byte[]>();

        public TcpLayer(string name, TcpConfiguration configuration) : base(name) {
            Configuration = configuration;
            _socket = null;
            IsClientSide = true;
        }

        /// <summary>
        /// Server-side use: the socket is already connected, so this layer never starts a connect.
        /// The 10 second send timeout lets a blocked send end as TimedOut, which WriteToSocket
        /// reports as Throttled.
        /// </summary>
        public TcpLayer(string name, TcpConfiguration configuration, Socket socket) : base(name) {
            Configuration = configuration;
            _socket = socket;
            _socket.SendTimeout = 10000;
            IsClientSide = false;
        }

        /// <summary>
        /// Throws because any layer below this one makes the stack invalid.
        /// </summary>
        public override void LowerLayerConnectedHasChanged(bool isConnected) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer must be lowest layer");
        }

        public override void OnStart() {
            lock(this) {
                _showConnectionFailMessage = true;
                ResolveFailed = false;

                // A wrapped socket has no connect step, so its state is copied from the socket.
                // The client side stays disconnected until ConnectCallback succeeds.
                if(!IsClientSide) IsConnected = _socket.Connected;
            }
        }

        /// <summary>
        /// Received bytes are passed up before a new read is issued. While disconnected on the
        /// client side, a new attempt starts once _nextConnectAttempt has passed, or, if a connect
        /// is still pending, 60 s after that time. With ReconnectDelay 5000, a hung connect is
        /// abandoned about 65 s after it began.
        /// </summary>
        public override void OnPeriodic() {
            lock(this) {
                if(IsConnected) {
                    HandleReceivedBytes();
                    ReadFromSocket();
                } else {
                    if(IsClientSide) {
                        if((_connectAsyncResult == null && DateTime.Now > _nextConnectAttempt) ||
                           (_connectAsyncResult != null && DateTime.Now > _nextConnectAttempt.AddSeconds(60)))
                        {
                            AttemptSocketConnect();
                            _nextConnectAttempt = DateTime.Now.AddMilliseconds(Configuration.ReconnectDelay);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Closes the socket and forgets any pending connect, so a later Start begins from the
        /// disconnected state.
        /// </summary>
        public override void OnFinish() {
            lock(this) {
                CloseSocket();
                _connectAsyncResult = null;
            }

            IsConnected = false;
        }

        /// <summary>
        /// Closing the socket marks the layer disconnected. A client-side layer then reconnects
        /// through OnPeriodic, while a server-side layer has nothing to reconnect to.
        /// </summary>
        public void ForceReconnect() {
            CloseSocket();
        }

        /// <summary>
        /// OnPeriodic calls this with the lock held. The previous socket is closed first, so its
        /// late connect callback sees a different _socket and is ignored.
        /// </summary>
        private void AttemptSocketConnect() {
            CloseSocket();

            //If the IP was unresolved, try to resolve it...
            IPEndPoint endpoint = Configuration.RemoteEndpoint;
            if(!string.IsNullOrEmpty(Configuration.Unresolved)) {
                string hostName = Configuration.Unresolved;

                try {
                    IPHostEntry host = Dns.GetHostEntry(hostName);
                    // Only IPv4 addresses are used; if none is listed, First throws and the catch
                    // below reports the failure.
                    IPAddress address = host.AddressList.First(x => x.AddressFamily == AddressFamily.InterNetwork);

                    if(address == null) throw new System.Exception();

                    endpoint = new IPEndPoint(address, Configuration.RemotePort);
                } catch {
                    ResolveFailed = true;
                    DebugMessage(string.Format("Failed to resolve address \"{0}\"", hostName));
                    // ConnectResult carries false here, since CloseSocket has just cleared
                    // IsConnected.
                    ConnectResult?.Invoke(this, new EventArgs<bool>(IsConnected));
                    return;
                }
            }

            ResolveFailed = false;

            //Attempt to create a socket to that endpoint...
            _socket = new Socket(endpoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            DebugMessage(string.Format("Attempting to connect socket at {0}:{1}...", endpoint.Address, Configuration.RemotePort));

            // The socket is passed as state so that ConnectCallback can tell whether it still
            // belongs to the current attempt.
            _connectAsyncResult = _socket.BeginConnect(endpoint, ConnectCallback, _socket);
        }

        /// <summary>
        /// Runs on a socket thread when BeginConnect completes. A callback for a socket that has
        /// since been replaced only clears its own pending handle.
        /// </summary>
        private void ConnectCallback(IAsyncResult ar) {
            Socket s = ar.AsyncState as Socket;

            lock(this) {
                if(s == null || s != _socket) {
                    if(_connectAsyncResult == ar) _connectAsyncResult = null;
                    return;
                }

                try {
                    s.EndConnect(ar);
                    s.Blocking = false;

                    // The flag is cleared on success as well as after the first failure, and only
                    // OnStart sets it again, so at most one Failed to connect message is logged
                    // per Start.
                    _showConnectionFailMessage = false;
                    IsConnected = true;
                } catch(SocketException e) {
                    if(_showConnectionFailMessage) {
                        DebugMessage("Failed to connect: " + e.Message);
                        _showConnectionFailMessage = false;
                    }

                    IsConnected = false;
                }

                ConnectResult?.Invoke(this, new EventArgs<bool>(IsConnected));

                _connectAsyncResult = null;
            }
        }

        /// <summary>
        /// Clearing _readAsyncResult lets ReadFromSocket begin a fresh receive on the next socket.
        /// </summary>
        private void CloseSocket() {
            lock(this) {
                _readAsyncResult = null;

                if(_socket != null) {
                    _socket.Close();
                    _socket = null;
                }

                IsConnected = false;
            }
        }

        private void ReadFromSocket() {
            lock(this) {
                if(!IsConnected) return;
                if(_readAsyncResult != null) return;

                try {
                    _readAsyncResult = _socket.BeginReceive(_socketReadBuffer, 0, _socketReadBuffer.Length, SocketFlags.None, ReadCallback, _socket);
                } catch(Exception e) {
                    DebugMessage("Error on BeginReceive: " + e.Message);

                    _readAsyncResult = null;
                    IsConnected = false;
                }
            }
        }

        /// <summary>
        /// Runs on a socket thread. Exactly readLength bytes are copied out of the shared buffer
        /// before the next receive can reuse it. A length of zero, which is also what remains after
        /// any caught exception, is logged as a remote close and clears IsConnected.
        /// </summary>
        private void ReadCallback(IAsyncResult ar) {
            Socket s = ar.AsyncState as Socket;
            int readLength = 0;

            lock(this) {
                try {
                    readLength = s.EndReceive(ar);
                } catch(SocketException e) {
                    if(e.SocketErrorCode == SocketError.WouldBlock) {
                    } else {
                        DebugMessage("Error while reading socket: " + e.Message + " [" + e.ErrorCode + "]");
                        IsConnected = false;
                    }
                } catch(ObjectDisposedException) {
                    //Don't care about this error: it just means the socket was closed while we were blocked reading
                } catch(Exception e) {
                    DebugMessage("Error while reading socket: " + e.Message);
                }

                if(readLength > 0) {
                    byte[] rxBytes = new byte[readLength];
                    Array.Copy(_socketReadBuffer, rxBytes, readLength);

                    DebugMessage("<- " + (Configuration.IsAscii ? rxBytes.ToString(0) : rxBytes.ToHexString(0, true)));
                    _receivedQueue.Enqueue(rxBytes);
                } else {
                    DebugMessage("Socket has been closed on the other end.");
                    IsConnected = false;
                }

                _readAsyncResult = null;
            }

            // Issued after the lock is released, this chains the next receive straight away so
            // data keeps arriving between worker cycles.
            if(readLength > 0) ReadFromSocket();
        }

        /// <summary>
        /// Takes a snapshot of the queue and empties it under the lock, then passes each chunk up
        /// in arrival order. Chunks are whatever each receive returned, not framed messages.
        /// </summary>
        private void HandleReceivedBytes() {
            List<byte[]> rxMessageList;

            lock(this) {
                rxMessageList = _receivedQueue.ToList();
                _receivedQueue.Clear();
            }

            foreach(var rxMessage in rxMessageList) SendRawDataUp(rxMessage);
        }

        /// <summary>
        /// Sends synchronously and treats a partial send as a lost connection. WouldBlock and
        /// TimedOut become Throttled, so the stack keeps the message and retries it next cycle; any
        /// other socket error marks the layer disconnected.
        /// </summary>
        private TransmitResult WriteToSocket(byte[] buffer) {
            lock(this) {
                if(!IsConnected) return TransmitResult.NotConnected;

                try {
                    int bo = _socket.Send(buffer);

                    if(bo == buffer.Length) {
                        DebugMessage("-> " + (Configuration.IsAscii ? buffer.ToString(0) : buffer.ToHexString(0, true)));
                        return TransmitResult.Success;
                    } else {
                        IsConnected = false;
                        return TransmitResult.NotConnected;
                    }
                } catch(SocketException e) {
                    switch(e.SocketErrorCode) {
                        case SocketError.WouldBlock:
                        case SocketError.TimedOut:
                            DebugMessage("Communication throttled, cannot send message yet");
                            return TransmitResult.Throttled;
                        default:
                            DebugMessage("Error while sending to socket: " + e.Message + " [" + e.ErrorCode + "]");
                            IsConnected = false;
                            return TransmitResult.NotConnected;
                    }
                }
            }
        }

        public override TransmitResult TransmitMessage(byte[] message) {
            return TransmitRawData(message);
        }

        public override TransmitResult TransmitRawData(byte[] buffer) {
            return WriteToSocket(buffer);
        }

        /// <summary>
        /// As the bottom layer, it has nothing below to hand it data, so both receive entry points
        /// reject calls with InvalidStack.
        /// </summary>
        public override void HandleReceivedRawData(byte[] buffer) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
        }

        protected override void HandleReceivedMessage(byte[] message) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Tcp layer cannot receive messages");
        }
    }
}

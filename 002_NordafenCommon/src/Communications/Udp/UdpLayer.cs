/*
 * Bottom layer that exchanges UDP datagrams, where each byte array passed up or down starts with
 * an endpoint prefix naming the remote side. Being connected here means the socket is bound to the
 * configured endpoint; while unbound, OnPeriodic retries the bind whenever the reconnect timer
 * reports it has fired. While bound, it keeps one asynchronous receive pending and passes each
 * datagram up straight from the receive callback instead of queueing it for the worker. Sends run
 * synchronously in the caller of TransmitRawData.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications.Udp {
    public class UdpLayer : CommunicationLayer<byte[]> {
        private const int SOCKET_READ_BUFFER_SIZE = 2048;
        private const int MAX_READS_PER_CYCLE = 10;

        private Socket _socket = null;
        private bool _showConnectionFailMessage = true;
        private UdpConfiguration _configuration = null;

        public UdpConfiguration Configuration { get { return _configuration; } set { _configuration = value; } }

        /// <summary>
        /// Spaces out bind attempts: OnStart calls ForceFire on it, OnPeriodic checks
        /// HasFired(false), and OnPeriodic calls Start after each attempt.
        /// </summary>
        private TTimer _reconnectTimer = new TTimer(5000, false);

        private IAsyncResult _readAsyncResult = null;
        private byte[] _socketReadBuffer = new byte[SOCKET_READ_BUFFER_SIZE];
        private Queue<byte[]> _receivedQueue = new Queue<byte[]>();

        public UdpLayer(string name, UdpConfiguration configuration) : base(name) {
            _configuration = configuration;
        }

        /// <summary>
        /// ReuseAddress is set before Bind so that it applies to the bind. The bound socket is
        /// non-blocking, so a send that cannot proceed at once raises WouldBlock.
        /// </summary>
        private void AttemptSocketConnect() {
            lock(this) {
                CloseSocket();

                _socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                _socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);

                try {
                    _socket.Bind(_configuration.BindIpEndPoint);
                    _socket.Blocking = false;

                    // A successful bind re-enables the failure message, so a bind failure after a
                    // later close is logged again.
                    _showConnectionFailMessage = true;
                    IsConnected = true;
                } catch(SocketException e) {
                    if(_showConnectionFailMessage) {
                        DebugMessage(string.Format("Failed to bind to {0}: {1}", _configuration.BindIpEndPoint, e.Message));
                        _showConnectionFailMessage = false;
                    }

                    IsConnected = false;
                }
            }
        }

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
                    // BeginReceiveFrom requires an endpoint argument; the sender itself is read in
                    // ReadCallback.
                    EndPoint junk = new IPEndPoint(0, 0);
                    _readAsyncResult = _socket.BeginReceiveFrom(_socketReadBuffer, 0, _socketReadBuffer.Length, SocketFlags.None, ref junk, ReadCallback, _socket);
                } catch(Exception e) {
                    DebugMessage("Error on BeginReceive: " + e.Message);
                    _readAsyncResult = null;
                    IsConnected = false;
                }
            }
        }

        /// <summary>
        /// Runs on a socket thread. Only datagrams from IPv4 senders are kept, with the sender's
        /// endpoint bytes first and the payload after them. Example: if the prefix is six bytes, as
        /// the send side and SimpleUdpStack assume, a 5-byte datagram becomes an 11-byte array.
        /// </summary>
        private void ReadCallback(IAsyncResult ar) {
            Socket s = ar.AsyncState as Socket;

            int readLength = 0;
            EndPoint remoteEndpoint = new IPEndPoint(0, 0);

            lock(this) {
                try {
                    readLength = s.EndReceiveFrom(ar, ref remoteEndpoint);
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
                    if(remoteEndpoint != null && remoteEndpoint.AddressFamily == AddressFamily.InterNetwork) {
                        byte[] addressPrefix = ((IPEndPoint)remoteEndpoint).ToBytes();

                        byte[] rxBytes = new byte[readLength + addressPrefix.Length];
                        addressPrefix.CopyTo(rxBytes, 0);
                        
                        Array.Copy(_socketReadBuffer, 0, rxBytes, addressPrefix.Length, readLength);
                            
                        DebugMessage("<- [" + ((IPEndPoint)remoteEndpoint).ToString() + "] " +
                            (_configuration.IsAscii ? rxBytes.ToString(addressPrefix.Length, readLength) : rxBytes.ToHexString(addressPrefix.Length, readLength, true)));

                        // Passed up from the callback thread while the lock is still held.
                        SendRawDataUp(rxBytes);
                    }
                }

                _readAsyncResult = null;
            }

            // Chains the next receive after the lock is released; after an empty or failed read,
            // the next OnPeriodic issues one instead.
            if(readLength > 0) ReadFromSocket();
        }

        /// <summary>
        /// Buffers shorter than 7 bytes are rejected, because the first six are read as the
        /// destination endpoint and at least one payload byte must follow; the stack then drops
        /// such messages. Example: a 10-byte buffer sends 4 bytes to the endpoint parsed from bytes
        /// 0 to 5.
        /// </summary>
        private TransmitResult WriteToSocket(byte[] buffer) {
            lock(this) {
                if(!IsConnected) return TransmitResult.NotConnected;
                if(buffer.Length < 7) return TransmitResult.InvalidMessage;

                try {
                    IPEndPoint remote = buffer.ToIPEndPoint(0);
                    int bo = _socket.SendTo(buffer, 6, buffer.Length - 6, SocketFlags.None, remote);

                    if(bo == buffer.Length - 6) {
                        DebugMessage("-> [" + remote.ToString() + "] " +
                            (_configuration.IsAscii ? buffer.ToString(6) : buffer.ToHexString(6, true)));

                        return TransmitResult.Success;
                    } else {
                        // A short send reports NotConnected but leaves this layer's IsConnected
                        // unchanged, so the stack retries the same datagram next cycle.
                        return TransmitResult.NotConnected;
                    }
                } catch(SocketException e) {
                    switch(e.SocketErrorCode) {
                        case SocketError.WouldBlock:
                            // The non-blocking socket cannot take the datagram yet, so the stack
                            // keeps it for a later cycle.
                            return TransmitResult.Throttled; 
                        default:
                            DebugMessage("Error while sending to socket: " + e.Message + " [" + e.ErrorCode + "]");
                            IsConnected = false;
                            return TransmitResult.NotConnected;
                    }
                }
            }
        }

        /// <summary>
        /// Re-enables the bind failure message for this run.
        /// </summary>
        public override void OnStart() {
            _showConnectionFailMessage = true;
            _reconnectTimer.ForceFire();
        }

        public override void OnPeriodic() {
            if(!IsConnected) {
                if(_reconnectTimer.HasFired(false)) {
                    AttemptSocketConnect();
                    _reconnectTimer.Start();
                }
            } else {
                ReadFromSocket();
            }
        }

        public override void OnFinish() {
            CloseSocket();
        }

        public override void LowerLayerConnectedHasChanged(bool isConnected) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer must be lowest layer");
        }

        public override TransmitResult TransmitMessage(byte[] message) {
            return TransmitRawData(message);
        }

        public override TransmitResult TransmitRawData(byte[] buffer) {
            return WriteToSocket(buffer);
        }

        /// <summary>
        /// Nothing sits below the bottom layer, so both receive entry points reject calls with
        /// InvalidStack.
        /// </summary>
        public override void HandleReceivedRawData(byte[] buffer) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer cannot receive messages");
        }

        protected override void HandleReceivedMessage(byte[] message) {
            throw new CommunicationException(CommunicationError.InvalidStack, "Udp layer cannot receive messages");
        }
    }
}

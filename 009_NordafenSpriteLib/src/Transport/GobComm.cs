/*
 * Exposes a SpriteStack as an IDeviceComm that exchanges UDP messages with a radio. The
 * constructor sets the radio endpoint to port 4004 and binds the local side to the PC address,
 * which is the radio address with its fourth octet raised by one. Start clears the stack's queues
 * before starting it, and Stop stops it. Messages go out and come in through the stack, and
 * outgoing messages not of the stack's message type are dropped. Debug text from the UDP layer is
 * raised again as this object's NewDebugMessage event.
 */
using System.Net;
using System.Diagnostics;

using Nordafen;
using Nordafen.Common.Communications;
using Nordafen.Common.Utility;
using Nordafen.Common.Communications.Udp;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Transport
{
	public class GobComm : IDeviceComm
	{
		/************************************************\
		 *  Public Members
		\************************************************/

        public bool IsRawConnected
        {
            get { return _stack.IsConnected; }
        }
        /// <summary>
        /// Both connection flags read the same stack state, so no separate link check is made.
        /// </summary>
        public bool IsLinkConnected
        {
            get { return _stack.IsConnected; }
        }
        public IPAddress RadioIpAddress
        {
            get { return _radioIpAddress; }
        }
        public IPAddress PcIpAddress
        {
            get 
            {
                byte[] octs = _radioIpAddress.GetAddressBytes();
                if (octs.Length >= 4)
                    octs[3]++;
                return new IPAddress(octs);
            }
        }
        public int BindPort
        {
            get { return _bindPort; }
        }

		/** debug message hooks */
		public event DebugMessageEventHandler NewDebugMessage;

		/************************************************\
		 *  Private Members
		\************************************************/
        private SpriteStack _stack;
        private IPEndPoint _remoteAddress;
        private IPAddress _radioIpAddress; // ip address of radio
        private int _bindPort; // local port used by socket

		/************************************************\
		 *  Members
		\************************************************/

		/*
		 *	public GobComm()
		 *
		 *	description:
         *  Create a ui mkii comm interface.
		 */
        public GobComm(IPAddress radioIpAddress, int bindPort)
		{
            _radioIpAddress = radioIpAddress;
            _bindPort = bindPort;
            _remoteAddress = new IPEndPoint(_radioIpAddress, 4004);
            // GetConfiguration reads PcIpAddress and _bindPort, so both fields must be assigned
            // before the stack is built.
            _stack = new SpriteStack(GetConfiguration());
            _stack.UdpLayer.NewDebugMessage += OnUdpDebugMessage;
		}

        private UdpConfiguration GetConfiguration()
        {
            return new UdpConfiguration(new IPEndPoint(PcIpAddress, _bindPort), false);
        }


		/*
		 *	public void Process()
		 *
		 *	description:
		 *	process any serial related stuff
		 */
		public void Process()
        {
        }

		/*
		 *	public void Start()
		 *
		 *	description:
		 *  This method starts a connection to the radio.
		 */
        public void Start()
        {
            _stack.ClearQueues();
            _stack.Start();
        }

		/*
		 *	public void Stop()
		 *
		 *	description:
		 *	Ends a connection to the radio
		 */
        public void Stop()
        {
            _stack.Stop(true);
        }

        public void SendSpriteMessage(SpriteMessage message)
        {
            if (_stack.MessageType.IsInstanceOfType(message) == false)
                return;
            // The radio endpoint is stamped on every message sent here, so callers need not set
            // RemoteAddress.
            message.RemoteAddress = this._remoteAddress;
            _stack.Transmit(message);
        }

        public SpriteMessage ReceiveSpriteMessage()
        {
            return _stack.ReceiveCasted();
        }


        /************************************************\
         *  private & internal methods
         \************************************************/
        private void OnUdpDebugMessage(object sender, DebugMessageEventArgs e)
        {
            DebugMessage(e.DebugMessage);
        }
        private void DebugMessage(string debugMessage)
        {
            // The null check skips raising the event when no handler is subscribed.
            if (NewDebugMessage != null)
                NewDebugMessage(this, new DebugMessageEventArgs(debugMessage));
        }

	}
}

using System;

using Nordafen.Common;
using Nordafen.Common.Communications;

namespace Nordafen.RadioLib.Zalnodor
{
	/// <summary>
	/// Sends one command at a time and waits for its response. Polls status every 10 s of silence
	/// and drops the connection after 15 s with nothing valid received.
	/// </summary>
	public class ZalnodorLayer : CommunicationLayer<ZalnodorMessage>
	{
		private const int TEST_COMM_INTERVAL = 10000;	// The interval, in milliseconds, to issue transceiver status requests when we're not being jabbered at.
		private const int NO_COMM_TIMEOUT = 15000;      // The timeout, in milliseconds after which we mark ourselves disconnected (i.e. not communicating with the radio at all).
		private const int RESPONSE_TIMEOUT = 10000;		// The timeout, in milliseconds, we wait for a radio response before we can issue another command.

		private const byte STX = 2;
		private const byte ETX = 3;

		private const int MAX_MSG_SIZE = 4096; // Larger than absolutely necessary since this also boasts an ASCII format.

		enum ReadState
		{
			IDLE,
			BODY,
		}

		private ZalnodorConfiguration _configuration;
		public ZalnodorConfiguration Configuration { get { return _configuration; } }

		// Time after which we're considered no longer communicating with the radio.
		private DateTime _noCommTimeout;

		// Property used to determine whether this layer is currently communicating with radios.
		public bool IsBusy { get { return ((_waitingForResponse) && (_responseIsOta)); } }

		// Private membered used to control periodic transmissions.
		private DateTime _nextCommTest = DateTime.Now;
		private DateTime _responseTimeout = DateTime.Now;

		// Members used to manage sequence number assignment.
		private int _nextSeq = 0;

		// Members used to control valid command transmissions and incoming responses.
		private bool _waitingForResponse = false;
		private bool _responseIsOta = false;

		// Members used read incoming bytes.
		private ReadState _readState;
		private byte[] _readBuffer = new byte[MAX_MSG_SIZE + 1];
		private int _bytesRead = 0;



		public ZalnodorLayer(ZalnodorConfiguration configuration) : base("Zalnodor Layer")
		{
			_configuration = configuration;
		}

		// Override from the CommunicationLayer abstract class.
		public override void LowerLayerConnectedHasChanged(bool isConnected)
		{
			// We only care about a lower layer disconnect; it doesn't matter what our connection state
			// is if the serial layer is disconnected.  Upon reconnect, we'll just query the radio for
			// its status as usual.
			if (isConnected)
			{
				return;
			}

			// Reset our link state.
			IsConnected = false;
		}

		public override void OnStart()
		{
		}

		public override void OnPeriodic()
		{
			// If the serial layer is connected, see if it's time to send a periodic request to the radio.
			if ((LowerLayer.IsConnected) && (DateTime.Now >= _nextCommTest))
			{
				// The poll is refused while a response is pending; TransmitMessage returns
				// Throttled and the next poll is still scheduled 10 s later.
				TranceiverStatusRequest txSrqReq = new TranceiverStatusRequest("R", "3", 0);

				TransmitMessage(txSrqReq);

				// Update the next time to issue this message.
				_nextCommTest = DateTime.Now.AddMilliseconds(TEST_COMM_INTERVAL);
			}
			
			// Handle communication timeouts.
			if (IsConnected && (DateTime.Now >= _noCommTimeout))
			{
				IsConnected = false;
			}

			// Handle response timeouts; ready for a new message to send.
			if (_waitingForResponse && (DateTime.Now >= _responseTimeout))
			{
				_waitingForResponse = false;
			}
		}

		public override void OnFinish()
		{
			// On finish, set the state to disconnected.
			IsConnected = false;
		}

		/// <summary>
		/// Each read advances the counter, so the values run 1 to 99 and then 0; the lock keeps
		/// concurrent callers from getting the same value.
		/// </summary>
		public int NextSeq
		{
			get
			{
				int seq;

				lock (this)
				{
					_nextSeq++;
					_nextSeq %= 100;
					seq = _nextSeq;
				}

				return seq;
			}
		}

		// Override from the CommunicationLayer abstract class.
		public override void HandleReceivedRawData(byte[] buffer)
		{
			// Handle each byte in the buffer, one-by-one.
			foreach (byte b in buffer)
			{
				_readState = InputNextByte(b);
			}
		}

		private ReadState InputNextByte(byte b)
		{
			switch (_readState)
			{
				case ReadState.IDLE:

					if (b == STX)
					{
						// Clear the bytes read.
						_bytesRead = 0;

						// Wait for the body.
						return ReadState.BODY;
					}
					else
					{
						// Keep scanning.
						return ReadState.IDLE;
					}

				case ReadState.BODY:

					// A new STX restarts the message.
					if (b == STX)
					{
						_bytesRead = 0;
						return ReadState.BODY;
					}

					// Check for the end of the message.
					if (b == ETX)
					{
						// An empty STX ETX pair is ignored.
						if (_bytesRead > 0)
						{
							HandleRawMessage();
						}
						return ReadState.IDLE;
					}

					// Protect against an overflow.
					if (_bytesRead >= MAX_MSG_SIZE)
					{
						// Something is wrong.
						return ReadState.IDLE;
					}

					// Save the body data.
					_readBuffer[_bytesRead++] = b;

					// Keep receiving non-ETX body bytes.
					return ReadState.BODY;
			}

			return ReadState.IDLE;
		}

		private void HandleRawMessage()
		{
			ZalnodorMessage zalnodorMessage;

			// Any message TryParse cannot read is dropped silently and does not refresh the
			// connection timers.
			if (ZalnodorMessage.TryParse(_readBuffer, _bytesRead, 0, out zalnodorMessage))
			{
				HandleReceivedMessage(zalnodorMessage);
			}
		}

		// Override from the CommunicationLayer abstract class.
		protected override void HandleReceivedMessage(ZalnodorMessage message)
		{
			// Received a message.  If this is the first message we've received,
			// set the connected flag to true.
			ValidMessageReceived();

			// If the received message is a response message, react accordingly.
			if (message is ResponseCommand)
			{
				ResponseReceived(message as ResponseCommand);
			}

			// Always print out the messages we receive.
			DebugMessage(string.Format("<- {0}", message.Description()));

			// Send the message up.
			SendMessageUp(message);
		}

		// Override from the CommunicationLayer abstract class.
		public override TransmitResult TransmitRawData(byte[] buffer)
		{
			// Add the STX and ETX framing bits.
			byte[] message = new byte[buffer.Length + 2];
			message[0] = STX;
			buffer.CopyTo(message, 1);
			message[message.Length - 1] = ETX;

			// Hand the formatted message to the next lower layer for transmission to the module.
			return SendRawDataDown(message);
		}

		// Override from the CommunicationLayer abstract class.
		public override TransmitResult TransmitMessage(ZalnodorMessage message)
		{
			if (message == null)
			{
				return TransmitResult.InvalidMessage;
			}

			// If we're waiting for a response, don't setup a new command.
			if (_waitingForResponse)
			{
				return TransmitResult.Throttled;
			}

			// Assign a new sequence number to this message.
			message.Seq = NextSeq;

			// Have the message format itself into memory.
			byte[] messageArray = null;

			try
			{
				DebugMessage(string.Format("-> {0}", message.Description()));
				messageArray = message.Format();
			}
			catch (ZalnodorException kex)
			{
				DebugMessage(string.Format("Failed to format MAP27 message: {0}", kex.Message));
				return TransmitResult.InvalidMessage;
			}

			if (messageArray == null)
			{
				return TransmitResult.InvalidMessage;
			}

			// If this is a command that will solicit an over-the-air reply on the part of the radio,
			// we'll need to start the response timer.
			MessageSent(message);

			// Hand the formatted message to the next lower layer for transmission to the module.
			return TransmitRawData(messageArray);
		}

		public void ValidMessageReceived()
		{
			// (Re-)set the timeout for communications to occur with the radio.
			_nextCommTest = DateTime.Now.AddMilliseconds(TEST_COMM_INTERVAL);
			_noCommTimeout = DateTime.Now.AddMilliseconds(NO_COMM_TIMEOUT);

			// Mark the layer as connected, as we're about to receive a properly formatted response from the module.
			if (!IsConnected)
			{
				IsConnected = true;
			}
		}

		private void MessageSent(ZalnodorMessage message)
		{
			// If this is a command that will solicit an over-the-air reply on the part of the radio,
			// we'll need to start the timer; it can take 5 seconds for the response.
			if ((message is LongDataMessage) || (message is ShortDataMessage) || (message is StatusMessage))
			{
				_responseIsOta = true;
			}
			else
			{
				_responseIsOta = false;
			}

			_waitingForResponse = true;
			_responseTimeout = DateTime.Now.AddMilliseconds(RESPONSE_TIMEOUT);
		}

		private void ResponseReceived(ResponseCommand response)
		{
			if (_waitingForResponse)
			{
				// Special case for long or short data messages, which immediately respond with an ack, but follow
				// that up with an over-the-air response at a later(?) time.  If this is an OTA-solicting
				// command, _waitingForResponse is only cleared when we see the second response.
				if ((!_responseIsOta) || ((response.IsFirst) && (response.Code != ResponseCode.Ack)) || (!response.IsFirst))
				{
					_waitingForResponse = false;
				}
			}
		}
	}
}

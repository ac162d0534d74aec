using System;
using System.Linq;

using Nordafen.Common;
using Nordafen.Common.Communications;
using Nordafen.Common.Utility;

namespace Nordafen.RadioLib.Map27
{
	/// <summary>
	/// Frames link messages as SYN DLE STX body DLE ETX CRC-hi CRC-lo, with DLE doubled inside the
	/// body, and tracks send credits (SK) and sequence numbers.
	/// </summary>
	public class Map27Layer : CommunicationLayer<Map27Message>
	{
		private const int LR_RETRY_INTERVAL = 1000;  // The interval, in milliseconds, used when sending additional Link Request messages.
		private const int LA_RESEND_INTERVAL = 10000;   // The interval, in milliseconds, to resend the latest outgoing Link Ack.
		private const int LA_FAILURE_INTERVAL = 30000;  // The interval, in milliseconds, to expect a Link Ack before considering the link failed.

		private const byte SYN = 0x16;  // Opening data sync byte.

		private const byte DLE = 0x10;  // Escape character.
		private const byte STX = 0x02;  // Opening frame (i.e. complete message) delimiter.
		private const byte ETX = 0x03;  // Closing frame (i.e. complete message) delimiter.

		// Link Control byte values.
		private const byte LINK_REQUEST = 0x01;
		private const byte LINK_ACK = 0x02;
		private const byte LINK_TRANSFER = 0x04;

		private const int MAX_MSG_SIZE = 255;

		/// <summary>
		/// The CRC starts at 0xFFFF and the final value is XORed with 0xFFFF before it is compared
		/// or sent.
		/// </summary>
		private const UInt16 INIT_CRC = 0xFFFF; // Inverted CRC16 initial value.

		enum ReadState
		{
			IDLE,
			START_0,
			START_1,
			BODY,
			CRC_0,
			CRC_1,
			BODY_ESC
		}

		private bool _debugLink = false;
		public bool DebugLink { get { return _debugLink; } set { _debugLink = value; } }

		public bool IsRadio { get; set; } = false;
		/// <summary>
		/// Busy means no send credits are left; link transfers are refused until a Link Ack
		/// restores SK.
		/// </summary>
		public bool IsBusy { get { return _SK == 0; } }

		private DateTime _lastLrSent = DateTime.Now;
		private DateTime _lastLaSent = DateTime.Now;
		private DateTime _lastLaRecevied = DateTime.Now;

		private ReadState _readState;
		/// <summary>
		/// One spare byte; the BODY state leaves at MAX_MSG_SIZE, so no index ever goes past 254.
		/// </summary>
		private byte[] _readBuffer = new byte[MAX_MSG_SIZE + 1];
		private int _bytesRead = 0;
		private UInt16 _crcRead = 0;
		private UInt16 _crcCalc = 0;

		private byte _maxLength = 0;
		private byte _windowSize = 0;
		private byte _protocolVersion = 0;

		private byte _VS = 0;
		private byte _VR = 0;
		private byte _RK = 0;
		private byte _SK = 0;

		public Map27Layer() : base("Map27 Layer")
		{
			ResetConnectionState();
		}

		/// <summary>
		/// Falls back to the smallest limits; a Link Request from the peer can only lower them
		/// further through Math.Min.
		/// </summary>
		private void ResetConnectionState()
		{
			_maxLength = 15;   // The minimum a radio's window size can be
			_windowSize = 1;   // The minimum a radio can handle.
			_protocolVersion = 0;
		}

		/// <summary>
		/// Both sequences restart at 1 and SK is 0, so nothing is sent until the peer's Link Ack
		/// grants credits.
		/// </summary>
		private void LinkEstablished()
		{
			// If we're establishing the link, set the send and receive sequences on both sides to 1!
			_VR = 1;
			_VS = 1;

			_RK = _windowSize;
			_SK = 0;
		}


		// Override from the CommunicationLayer abstract class.
		public override void LowerLayerConnectedHasChanged(bool isConnected)
		{
			// We only care about the lower layer (i.e. the serial layer) link.
			if (isConnected)
			{
				return;
			}

			// Reset our link as well.
			ResetConnectionState();
			IsConnected = false;
		}

		public override void OnStart()
		{
		}

		/// <summary>
		/// Before connection, a Link Request goes out at most once per second; after it, a
		/// keep-alive Link Ack goes out every 10 s, and 30 s without a received Link Ack drops the
		/// link.
		/// </summary>
		public override void OnPeriodic()
		{
			// If our lower layer is connected but we're not, we need to attempt link establishment.
			if ((LowerLayer.IsConnected) && (!IsConnected))
			{
				if (DateTime.Now >= _lastLrSent.AddMilliseconds(LR_RETRY_INTERVAL))
				{
					TransmitLinkRequestMessage();
				}
			}
			else
			{
				// If we're connected, send Link Ack's.
				if (IsConnected)
				{
					if (DateTime.Now >= _lastLaSent.AddMilliseconds(LA_RESEND_INTERVAL))
					{
						TransmitLinkAckMessage();
					}

					if (DateTime.Now >= _lastLaRecevied.AddMilliseconds(LA_FAILURE_INTERVAL))
					{
						DebugMessage("Timeout occured while expecting a link ack; restarting link establishment");

						// We're no longer connected; wait for Link Requests to be sent.
						ResetConnectionState();
						IsConnected = false;
					}
				}
			}
		}

		public override void OnFinish()
		{
			// We're no longer connected.
			ResetConnectionState();
			IsConnected = false;
		}

		public override void HandleReceivedRawData(byte[] buffer)
		{
			// Handle each byte in the buffer, one-by-one.
			foreach (byte b in buffer)
			{
				// The state persists across calls, so a frame may arrive split over any number of
				// buffers.
				_readState = InputNextByte(b);
			}
		}

		private ReadState InputNextByte(byte b)
		{
			switch (_readState)
			{
				case ReadState.IDLE:

					// Each SYN restarts the CRC and byte count, so a partial frame is dropped once
					// a new frame starts.
					if (b == SYN)
					{
						// Reset the CRC calculation.
						_crcCalc = INIT_CRC;

						// Reset the CRC read.
						_crcRead = 0;

						// Clear the bytes read.
						_bytesRead = 0;

						// Wait for the STX or DLE.
						return ReadState.START_0;
					}

					// Don't handle anything else.
					return ReadState.IDLE;

				case ReadState.START_0:

					if (b == DLE)
					{
						// Wait for the STX.
						return ReadState.START_1;
					}
					else
					{
						// If we found another SYN, go back to START_0.
						if (b == SYN)
						{
							return ReadState.START_0;
						}

						// We found something else.
						return ReadState.IDLE;
					}

				case ReadState.START_1:

					if (b == STX)
					{
						return ReadState.BODY;
					}
					else
					{
						// If we found another SYN, go back to START_0.
						if (b == SYN)
						{
							return ReadState.START_0;
						}

						// We found something else.
						return ReadState.IDLE;
					}

				// The CRC covers every body byte as it arrives on the wire, so a doubled DLE is
				// counted twice here but stored once.
				case ReadState.BODY:

					// Add all incoming bytes to the CRC calculation.
					_crcCalc = Crc.SingleByte(_crcCalc, b);

					if (b == DLE)
					{
						return ReadState.BODY_ESC;
					}
					else
					{
						// Save the body data; protect against an overflow.
						_readBuffer[_bytesRead++] = b;

						// The frame is dropped once 255 body bytes have been stored.
						if (_bytesRead >= MAX_MSG_SIZE)
						{
							// We overflowed... something is wrong.
							return ReadState.IDLE;
						}
						else
						{
							// Keep receiving non-DLE body bytes.
							return ReadState.BODY;
						}
					}

				case ReadState.BODY_ESC:

					// An ETX always signifies the end of the body, but is added to the CRC
					// calculation before moving on to CRC.
					if (b == ETX)
					{
						_crcCalc = Crc.SingleByte(_crcCalc, b);
						return ReadState.CRC_0;
					}
					else
					{
						// If we find a literal DLE, save it as body data.
						if (b == DLE)
						{
							// Save the body data; protect against an overflow.
							if (_bytesRead >= MAX_MSG_SIZE)
							{
								// We overflowed... something is wrong.
								return ReadState.IDLE;
							}

							_readBuffer[_bytesRead++] = b;

							// Go back to body.
							return ReadState.BODY;
						}
					}
					// Any byte other than ETX or DLE after a DLE breaks out and returns IDLE,
					// which drops the frame.
					break;

				case ReadState.CRC_0:

					// CRC comes in MSB first.
					_crcRead = (UInt16)(b << 8);
					return ReadState.CRC_1;

				case ReadState.CRC_1:

					// Finish copying in the CRC.
					_crcRead |= b;

					// Remember, calculate a CRC based on the inverted initial value.
					_crcCalc ^= INIT_CRC;

					// Compare the read and the calculated CRC16 values.
					if (_crcRead == _crcCalc)
					{
						// We have a good message!
						HandleLinkMessage();
					}
					else
					{
						// We got a bad message, toss it.
						LinkDebugMessage("Checksum matching failed.");
					}
					
					// Reset and go back to IDLE.
					return ReadState.IDLE;
			}

			return ReadState.IDLE;
		}

		private void HandleLinkMessage()
		{
			// Every link message carries at least LC plus three bytes; a shorter frame is dropped.
			if (_bytesRead < 4)
			{
				LinkDebugMessage("Link message too small");
				return;
			}

			byte lc = _readBuffer[0];

			switch (lc)
			{
				case LINK_REQUEST:
					LinkDebugMessage(string.Format("<- Link REQUEST: {0}", Conversions.ToHexString(_readBuffer, 0, _bytesRead, true)));

					// The negotiated limits only ever shrink: each Link Request keeps the smaller
					// of the current value and the peer's.
					_maxLength = Math.Min(_readBuffer[1], _maxLength);
					_windowSize = Math.Min(_readBuffer[2], _windowSize);
					_protocolVersion = _readBuffer[3];

					// A Link Request (re)starts the link: answer with a Link Ack carrying N(R)=1 and our window.
					LinkEstablished();
					TransmitLinkAckMessage();
					break;

				case LINK_ACK:
					LinkDebugMessage(string.Format("<- Link ACK: {0}", Conversions.ToHexString(_readBuffer, 0, _bytesRead, true)));

					// If we're not connected yet, this markes the link being established.
					if (!IsConnected)
					{
						// We're now connected.
						IsConnected = true;
						// LinkEstablished resets VS and SK, but the same Ack's bytes 1 and 2
						// overwrite them just below.
						LinkEstablished();

						// Immediately send a link ack, accepting the new link.
						TransmitLinkAckMessage();
					}

					_lastLaRecevied = DateTime.Now;

					// Bytes 1 and 2 contain the remote station's VS and RK.
					_VS = _readBuffer[1];
					_SK = _readBuffer[2];
					break;

				case LINK_TRANSFER:
					LinkDebugMessage(string.Format("<- Link TRANSFER: {0}", Conversions.ToHexString(_readBuffer, 0, _bytesRead, true)));

					// A message with an unexpected sequence is a duplicate; it is tossed, but ACKed again.
					if (_readBuffer[1] == _VR)
					{
						// Length: SYN DLE STX LC R-UID S-UID <data> DLE ETX CRC0 CRC1
						HandleLinkTransferMessage();
					}

					// Increment our receive sequence and send a Link Ack containing it.
					_VR = (byte)(_readBuffer[1] + 1);
					TransmitLinkAckMessage();


					break;

				default:
					LinkDebugMessage(string.Format("<- Link UNKNOWN: {0}", Conversions.ToHexString(_readBuffer, 0, _bytesRead, true)));
					// Unknown message; just toss it.
					break;
			}
		}

		private void HandleLinkTransferMessage()
		{
			int R_UID_INDEX = 4;
			// Payload length after the 4-byte header (LC, VS, R-UID, S-UID); for example, 10 bytes
			// read gives 6 payload bytes starting at index 4.
			int OFFSET = _bytesRead - R_UID_INDEX;
			Map27Message map27Message = null;

			// If this is a radio and we receive an instrogation, send back the 16 byte routing table.
			CheckForInterrogation();

			try
			{
				map27Message = Map27Message.Parse(_readBuffer, OFFSET, R_UID_INDEX);
			}
			catch (Map27Exception mex)
			{
				DebugMessage(string.Format("Failed to parse MAP27 message: {0}; {1}", Conversions.ToHexString(_readBuffer, R_UID_INDEX, OFFSET, true), mex.Message));
				return;
			}

			if (map27Message == null)
			{
				return;
			}

			HandleReceivedMessage(map27Message);
		}

		private void CheckForInterrogation()
		{
			// Acting as a radio, a 6-byte transfer with payload B0 01 is answered with a fixed
			// table before normal parsing runs.
			if (IsRadio && (_bytesRead == 6))
			{
				if ((_readBuffer[4] == 0xB0) && (_readBuffer[5] == 0x01))
				{
					// Respond with the routing table.
					byte[] routingTable = new byte[] { 0xB1, 0x00, 0x00, 0x01, 0x00, 0x01, 0x00, 0x10, 0x00, 0x01, 0x00, 0x10 };
					TransmitLinkTransferMessage(routingTable);
				}
			}
		}

		protected override void HandleReceivedMessage(Map27Message map27Message)
		{
			DebugMessage(string.Format("<- {0}", map27Message.Description()));

			// Send the message up on its merry way.
			SendMessageUp(map27Message);
		}

		public override TransmitResult TransmitRawData(byte[] buffer)
		{
			return TransmitLinkTransferMessage(buffer);
		}

		public override TransmitResult TransmitMessage(Map27Message map27Message)
		{
			if (map27Message == null)
			{
				return TransmitResult.InvalidMessage;
			}

			// Each message type knows how to format itself.
			byte[] buffer = null;

			try
			{
				DebugMessage(string.Format("-> {0}", map27Message.Description()));
				buffer = map27Message.Format();
			}
			catch (Map27Exception mex)
			{
				DebugMessage(string.Format("Failed to format MAP27 message: {0}", mex.Message));
				return TransmitResult.InvalidMessage;
			}

			if (buffer == null)
			{
				return TransmitResult.InvalidMessage;
			}

			// Subject to the same credit check as any other transfer, so this can return
			// Throttled.
			return TransmitLinkTransferMessage(buffer);
		}

		private TransmitResult TransmitLinkRequestMessage()
		{
			_lastLrSent = DateTime.Now;

			// Offers the values that are sent; the received Request, not this one, sets the local
			// limits.
			byte[] buffer = new byte[]
			{
				0x01,
				0x06,	// Max length
				0x01,	// Window size
				0x01    // Protocol version
			};

			return TransmitLinkMessage(buffer);
		}

		private TransmitResult TransmitLinkAckMessage()
		{
			_lastLaSent = DateTime.Now;

			// Byte 3 stays zero so the Ack meets the 4-byte minimum the receiver checks for.
			byte[] buffer = new byte[4];
			buffer[0] = LINK_ACK;
			buffer[1] = _VR;
			buffer[2] = _RK;
			
			return TransmitLinkMessage(buffer);
		}

		private TransmitResult TransmitLinkTransferMessage(byte[] message)
		{
			// Throttled messages, indicated by SK=0, can't be send until credits have been restored.
			if (_SK < 1)
			{
				DebugMessage("LINK TRANSFER message has been throttled, must wait for credit");
				return TransmitResult.Throttled;
			}

			// When transfering actual messages the buffer is LC (1) + VS (1) + R-UID (1) + S-UID (1) + message...
			byte[] buffer = new byte[message.Length + 4];
			buffer[0] = LINK_TRANSFER;
			buffer[1] = _VS;
			buffer[2] = 0x01;	// To the standard MOTOTRBO division.
			buffer[3] = 0x00;	// From radio ID unimportant, i.e., allstar/nonspecific.
			Array.Copy(message, 0, buffer, 4, message.Length);

			// Spend a credit for the message we're about to send, and advance the send sequence.
			_SK--;
			_VS++;

			return TransmitLinkMessage(buffer);
		}

		private TransmitResult TransmitLinkMessage(byte[] message)
		{
			// Calculate how many DLE's we must add to our output buffer due to escaping.
			int numEscapeChars = message.Count((b) => { return ((byte)b == DLE); });

			// 7 bytes of overhead: SYN, DLE, STX, DLE, ETX and two CRC bytes, plus one byte for
			// each doubled DLE. A 4-byte body holding one DLE needs 12 bytes.
			byte[] buffer = new byte[message.Length + 7 + numEscapeChars];

			int bufIdx = 0;

			// Calculate the CRC, at the same time we're copying over.
			UInt16 crc = INIT_CRC;

			// Send out the synchronization and delimiting bits first.
			// The CRC calculation on these opening bytes is thrown away.
			buffer[bufIdx++] = SYN;
			buffer[bufIdx++] = DLE;
			buffer[bufIdx++] = STX;

			// Send out the body.
			foreach (byte b in message)
			{
				// Send the byte out.
				buffer[bufIdx++] = b;

				// Add it into our CRC calculation.
				crc = Crc.SingleByte(crc, b);

				// If this is an escape character, send it twice; only once in calculation.
				if (b == DLE)
				{
					buffer[bufIdx++] = b;
				}
			}

			// Now create our closing delimiter.
			buffer[bufIdx++] = DLE;
			crc = Crc.SingleByte(crc, DLE);
			buffer[bufIdx++] = ETX;
			crc = Crc.SingleByte(crc, ETX);

			// Calculate remember to calculate a CRC16 based on the inverted CRC initial value.
			crc ^= INIT_CRC;
			buffer[bufIdx++] = (byte)(crc >> 8);
			buffer[bufIdx++] = (byte)crc;

			if (message[0] == LINK_ACK)
			{
				LinkDebugMessage(string.Format("-> Link ACK: {0}", Conversions.ToHexString(message, 0, true)));
			}
			else if (message[0] == LINK_REQUEST)
			{
				LinkDebugMessage(string.Format("-> Link REQUEST: {0}", Conversions.ToHexString(message, 0, true)));
			}
			else if (message[0] == LINK_TRANSFER)
			{
				LinkDebugMessage(string.Format("-> Link TRANSFER: {0}", Conversions.ToHexString(message, 0, true)));
			}
			else
			{
				LinkDebugMessage(string.Format("-> Link UNKNOWN: {0}", Conversions.ToHexString(message, 0, true)));
			}

			// All done, send the message down.
			return SendRawDataDown(buffer);
		}

		private void LinkDebugMessage(string message)
		{
			if (_debugLink)
			{
				DebugMessage(message);
			}
		}
	}
}

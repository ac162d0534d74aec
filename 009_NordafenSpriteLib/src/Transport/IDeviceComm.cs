using Nordafen.Common.Communications;
using Nordafen.Common.Utility;
using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Transport
{
	/// <summary>
	/// Central interface for sending and receiving sprite messages from a device. All communication services are assumed to be able to 
	/// send and receive any message at all times. The sprite implementation must wait for responses to determine what it can and can't do.
	/// </summary>
	public interface IDeviceComm
	{
		/// <summary>
		/// Raw means the serial or socket link is open; Link means the protocol link above it is
		/// up.
		/// </summary>
		bool IsRawConnected { get; }
		bool IsLinkConnected { get; }

		/// <summary>
		/// This method can be called periodically for a device that is already connected and spriteness
		/// needs to be verified, or re-found.
		/// </summary>
		void Process();

		void Start();
		void Stop();
		void SendSpriteMessage(SpriteMessage message);
		/// <summary>
		/// Returns null when nothing usable has been received; callers are expected to poll.
		/// </summary>
		SpriteMessage ReceiveSpriteMessage();

		/// <summary>
		/// A debug message reported by the internal DPort object, just forwarded up (in case anybody else
		/// is using this class for something).
		/// </summary>
		event DebugMessageEventHandler NewDebugMessage;
	}
}

/*
 * Declares a device link with two connection flags, Start and Stop control, a Process call,
 * sending and receiving of one SpriteMessage at a time, and an event that raises debug messages.
 */
using Nordafen.Common.Utility;  // DebugMessageEventArgs

using Nordafen.SpriteLib.Protocol;

namespace Nordafen.SpriteLib.Transport
{
    public interface IDeviceComm
    {
        bool IsRawConnected { get; }
        bool IsLinkConnected { get; }

        /* all methods throw ExceptionSpriteTransportError */

        void Start();

        void Stop();

        void Process();

        void SendSpriteMessage(SpriteMessage message);

        SpriteMessage ReceiveSpriteMessage();

        event DebugMessageEventHandler NewDebugMessage;
    }
}

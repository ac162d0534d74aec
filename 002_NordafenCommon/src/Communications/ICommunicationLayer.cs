/*
 * Declares one layer of a communication stack. Each layer holds links to the layers above and
 * below it and to its owning stack, passes outgoing data down and incoming data up, and raises
 * connection and debug events.
 */
using System;
using System.Collections.Generic;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications {
    public interface ICommunicationLayer {
        string Name { get; }
        Type MessageType { get; }

        ICommunicationLayer UpperLayer { get; set; }
        ICommunicationLayer LowerLayer { get; set; }
        ICommunicationStack Stack { get; set; }

        bool WillThrottle { get; }
        bool IsTopLayer { get; }
        bool IsBottomLayer { get; }
        bool IsConnected { get; }

        event DebugMessageEventHandler NewDebugMessage;
        event EventHandler<EventArgs> Connected;
        event EventHandler<EventArgs> Disconnected;

        void LowerLayerConnectedHasChanged(bool connected);

        TransmitResult TransmitMessageObj(object message);
        /// <summary>
        /// PacketLayer frames a raw buffer passed here exactly as it frames a message, with length,
        /// escaping and CRC.
        /// </summary>
        TransmitResult TransmitRawData(byte[] buffer);

        void HandleReceivedRawData(byte[] buffer);
        void HandleReceivedMessageObj(object message);

        void OnStart();
        void OnPeriodic();
        void OnFinish();
    }
}

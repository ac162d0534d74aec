using System;
using System.Collections.Generic;

using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications {
    /// <summary>
    /// General is zero, so a default CommunicationError reads as General.
    /// </summary>
    public enum CommunicationError {
        General = 0,
        InvalidMessageType,
        InvalidStack
    }

    /// <summary>
    /// A communications stack presents a transmit message (object) queue
    /// and a receive message (object) queue and a series of layers, each
    /// of which can process new events, periodically, and handle connected/disconnected
    /// events.
    /// </summary>
    public interface ICommunicationStack {
        Type MessageType { get; }
        List<ICommunicationLayer> Layers { get; }

        ICommunicationLayer TopLayer { get; }
        ICommunicationLayer BottomLayer { get; }

        bool IsRunning { get; }
        bool IsConnected { get; }

        void Start();
        void Stop(bool wait);
        /// <summary>
        /// Placement is relative to existingLayer; the stacks here pass null for the first, bottom
        /// layer.
        /// </summary>
        void AddLayer(ICommunicationLayer layer, Placement placement, ICommunicationLayer existingLayer);
        void RemoveLayer(ICommunicationLayer layer);

        /// <summary>
        /// Transmit queues a message for sending and Receive takes the next one from the receive
        /// queue.
        /// </summary>
        void Transmit(object message);
        object Receive();

        int PendingTransmits { get; }
        int PendingReceives { get; }

        void ClearQueues();
        
        event EventHandler Connected;
        event EventHandler Disconnected;
        event DebugMessageEventHandler NewDebugMessage;

        event EventHandler NotifyNewMessage;

        void LayersConnectedHasChanged(bool connected);

        void HandleReceivedMessage(object message);
    }
    /// <summary>
    /// Members take implicit sequential values, so inserting one renumbers those after it.
    /// </summary>
    public enum Placement
    {
        Above, Below, Replace
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace Nordafen.Communications
{
    /// <summary>
    /// Ordered set of layers with transmit and receive queues, driven by a work thread.
    /// </summary>
    public interface ICommunicationStack
    {
        Type MessageType { get; }

        List<ICommunicationLayer> Layers { get; }

        /// <summary>
        /// Get the topmost layer in the stack
        /// </summary>
        ICommunicationLayer TopLayer { get; }

        /// <summary>
        /// Get the bottommost layer in the stack
        /// </summary>
        ICommunicationLayer BottomLayer { get; }

        /// <summary>
        /// Check whether or not the stack is running
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Check whether or not the bottom layer is connected
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Start the work thread
        /// </summary>
        void Start();

        /// <summary>
        /// Stop the work thread. Optionally wait for the thread to finish
        /// </summary>
        void Stop(bool wait);

        /// <summary>
        /// Add a layer to the stack
        /// </summary>
        /// <param name="layer">The layer to add</param>
        /// <param name="placement">Where this layer should be placed</param>
        /// <param name="existingLayer">The existing layer to add this layer to</param>
        void AddLayer(ICommunicationLayer layer, Placement placement, ICommunicationLayer existingLayer);

        /// <summary>
        /// Remove a layer from the stack
        /// </summary>
        /// <param name="layer">The layer to remove</param>
        void RemoveLayer(ICommunicationLayer layer);

        /// <summary>
        /// Transmit a message, where the message can be any data type. The stack will transmit the message
        /// down to the bottom layer of the stack which will invoke an implicit conversion to a delivery
        /// type that can be transported over the physical layer
        /// </summary>
        /// <param name="message">The message to transmit</param>
        void Transmit(Object message);

        /// <summary>
        /// Read a message that the stack has received from the bottom layer. When the bottom layer receives
        /// a message, it is sent to the next layer up, and so on, until it gets to the topmost layer. The
        /// topmost layer will deposit its received message into this stack
        /// </summary>
        /// <returns>The received message</returns>
        Object Receive();

        /// <summary>
        /// Number of messages queued for transmit but not yet sent.
        /// </summary>
        int PendingTransmits { get; }

        /// <summary>
        /// Number of received messages not yet taken by Receive.
        /// </summary>
        int PendingReceives { get; }

        void ClearQueues();

        /// <summary>
        /// Raised when this stack has become connected
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Raised when this stack has become disconnected
        /// </summary>
        event Action Disconnected;

        /// <summary>
        /// Raised upon the generation of a new debug message
        /// </summary>
        event Action<string> NewDebugMessage;
        /// <summary>
        /// Raised when a received message is queued and ready for Receive.
        /// </summary>
        event Action NotifyNewMessage;

        /// <summary>
        /// Called by the bottom layer when the connection state changes
        /// </summary>
        void LayersConnectedHasChanged(bool connected);

        /// <summary>
        /// Called by the bottom layer when it receives a message from the physical layer
        /// </summary>
        void HandleReceivedMessage(object message);
    }
}

using System;

namespace Nordafen.Communications
{
    /// <summary>
    /// One layer in a stack; data moves down through Transmit calls and up through HandleReceived
    /// calls.
    /// </summary>
    public interface ICommunicationLayer
    {
        /// <summary>
        /// The name of the layer
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Message type that the layer can handle
        /// </summary>
        Type MessageType { get; }

        /// <summary>
        /// The layer that is higher in the stack than this layer
        /// </summary>
        ICommunicationLayer UpperLayer { get; set; }

        /// <summary>
        /// The layer that is lower in the stack than this layer
        /// </summary>
        ICommunicationLayer LowerLayer { get; set; }

        /// <summary>
        /// The stack that this layer belongs to
        /// </summary>
        ICommunicationStack Stack { get; set; }

        /// <summary>
        /// Whether or not this layer will reject transmitted messages and return a throttled result
        /// </summary>
        bool WillThrottle { get; }

        /// <summary>
        /// Whether or not this is the topmost layer in the stack
        /// </summary>
        bool IsTopLayer { get; }

        /// <summary>
        /// Whether or not this is the bottom layer in the stack
        /// </summary>
        bool IsBottomLayer { get; }

        /// <summary>
        /// Whether or not this layer is connected
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Raised when a debug message is generated from the layer
        /// </summary>
        event Action<string> NewDebugMessage;

        /// <summary>
        /// Raised when the layer becomes connected
        /// </summary>
        event Action Connected;

        /// <summary>
        /// Raised when the layer becomes disconnected
        /// </summary>
        event Action Disconnected;

        /// <summary>
        /// Called by the lower layer when the connection state changes
        /// </summary>
        void LowerLayerConnectedHasChanged(bool connected);
        
        /// <summary>
        /// Transmit a message object
        /// </summary>
        TransmitResult TransmitMessageObj(object message);

        /// <summary>
        /// Transmit a byte buffer
        /// </summary>
        TransmitResult TransmitRawData(byte[] buffer);

        /// <summary>
        /// Called by the lower layer when a byte buffer is received
        /// </summary>
        void HandleReceivedRawData(byte[] buffer);

        /// <summary>
        /// Called by the lower layer when a message object is received
        /// </summary>
        void HandleReceivedMessageObj(object message);

        /// <summary>
        /// Called once when the stack starts.
        /// </summary>
        void OnStart();

        /// <summary>
        /// Called repeatedly while running; pipe layers do reconnection and read scheduling here.
        /// </summary>
        void OnPeriodic();

        /// <summary>
        /// Called once when the stack stops; pipe layers close their pipe here.
        /// </summary>
        void OnFinish();
    }
}

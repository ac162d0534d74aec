using System;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications
{
    /// <summary>
    /// Represents a layer in the communication stack, which must be derrived for each of
    /// the types of communication stack - Wired, Wireless, etc.
    ///
    /// These classes enforce a whole lot of constraints and hooks between the layers,
    /// with the drivers need to know very little about the said architecture.
    ///
    /// There are events for received raw buffer, received message, and two methods for
    /// sending - TransmitRaw (for ASCII we would use this) and TransmitMessage (for
    /// base messages).
    ///
    /// </summary>
    public abstract class CommunicationLayer<TMessage> : ICommunicationLayer where TMessage : class
    {
        /// <summary>
        /// The name of this layer.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The type of message which is passed to this layer.  Either the
        /// communication stack is of this type, or this layer is in the
        /// middle, in which case maybe we can pass raw bytes and handle at a
        /// lower layer.
        /// </summary>
        public Type MessageType
        {
            get
            {
                return typeof(TMessage);
            }
        }

        /// <summary>
        /// Reference to the communication stack which contains all invisible
        /// layers.
        /// </summary>
        public ICommunicationStack Stack { get; set; }

        /// <summary>
        /// The layer above this one
        /// </summary>
        public ICommunicationLayer UpperLayer { get; set; }

        /// <summary>
        /// The layer below this one
        /// </summary>
        public ICommunicationLayer LowerLayer { get; set; }

        /// <summary>
        /// Looks at the communication stack to see if this layer is the top of the stack.
        /// </summary>
        public bool IsTopLayer
        {
            get
            {
                return Stack != null && this == Stack.TopLayer;
            }
        }

        /// <summary>
        /// Looks at the network stack to see if this layer is teh bottom of the stack.
        /// </summary>
        public bool IsBottomLayer
        {
            get
            {
                return Stack != null && this == Stack.BottomLayer;
            }
        }
        
        /// <summary>
        /// Debug message events from this layer or children
        /// </summary>
        public event DebugMessageEventHandler NewDebugMessage;

        public CommunicationLayer(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Logs a debug message with this layer's name as the source.
        /// </summary>
        /// <param name="message"></param>
        public void DebugMessage(string message)
        {
            if (NewDebugMessage != null)
                NewDebugMessage(this, new DebugMessageEventArgs(message));
        }

        /// <summary>
        /// Untyped entry used by other layers. A message of the wrong type is rejected with
        /// InvalidMessage instead of throwing, and null also fails the is check.
        /// </summary>
        public TransmitResult TransmitMessageObj(object message)
        {
            if (message is TMessage)
                return TransmitMessage((TMessage)message);
            else
                return TransmitResult.InvalidMessage;
        }

        public void HandleReceivedMessageObj(object message)
        {
            // A message of the wrong type or a null message is dropped without any report.
            if (message is TMessage)
                HandleReceivedMessage(message as TMessage);
        }

        /// <summary>
        /// To send data on up the chain, it could be that the upper layer is of the
        /// same type (T), and if not, is operating on raw bytes array, or the top of
        /// the stack is of type T or not.
        /// </summary>
        /// <param name="buffer"></param>
        protected void SendRawDataUp(byte[] buffer)
        {
            // An upper layer takes priority. The stack receives the bytes only when this is its
            // top layer and the stack itself works on byte arrays. Otherwise the data is dropped.
            if (UpperLayer != null)
                UpperLayer.HandleReceivedRawData(buffer);
            else if (Stack != null && Stack.MessageType == typeof(byte[]) && IsTopLayer)
                Stack.HandleReceivedMessage(buffer);
        }

        protected void SendMessageUp(TMessage message)
        {
            // The check uses the runtime type, so a subclass can reach a layer that is typed on
            // its base. A null message throws here.
            if (UpperLayer != null && UpperLayer.MessageType.IsAssignableFrom(message.GetType()))
                UpperLayer.HandleReceivedMessageObj(message);
            else if (Stack != null && Stack.MessageType.IsAssignableFrom(message.GetType()))
                Stack.HandleReceivedMessage(message);
        }

        /// <summary>
        /// To send data below the chain, either there is a lower layer which handles
        /// raw bytes, or we have to send to the bottom of the chain.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        protected TransmitResult SendRawDataDown(byte[] buffer)
        {
            if (LowerLayer == null)
                return TransmitResult.InvalidStack;
            else
                return LowerLayer.TransmitRawData(buffer);
        }

        protected TransmitResult SendMessageDown(object message)
        {
            if (LowerLayer == null)
                return TransmitResult.InvalidStack;
            else
            {
                try
                {
                    return LowerLayer.TransmitMessageObj(message);
                }
                catch (NotImplementedException)
                {
                    return TransmitResult.InvalidStack;
                }
            }
        }

        /// <summary>
        /// Called a communication stack is started, or whenever it's appropriate to
        /// restart a driver.
        /// </summary>
        public virtual void OnStart()
        { }

        /// <summary>
        /// Called periodically by the communication stacks, should probably be the main
        /// driving factor for any polling drivers, say at no faster rate than 40 Hz.
        /// </summary>
        public virtual void OnPeriodic()
        { }

        /// <summary>
        /// Called when a communication stack is being shutdown, or whenever it's appropriate to
        /// end all operations on a driver.
        /// </summary>
        public virtual void OnFinish()
        { }

        private bool _isConnected = false;

        public virtual bool WillThrottle
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// When derrived classes are used to be the lower-most layers to a device
        /// (such as COM port, a socket connection, etc) it should have this retreive
        /// whether the connection is actually there - used for dynamic Forms updates,
        /// such as whether the Connect button should say Connect or Disconnect, or
        /// if the Update button is enabled at all (can't send unless we're connected).
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _isConnected;
            }
            protected set
            {
                // Only a real change is announced, so the notifications up the chain stop once a
                // layer's state is unchanged.
                if (_isConnected == value)
                    return;

                _isConnected = value;

                DebugMessage(value ? "Connection established" : "Connection lost");

                // Only the top layer notifies the stack. Lower layers pass the change to
                // UpperLayer, which sets its own IsConnected and continues the chain.
                if (IsTopLayer)
                    Stack.LayersConnectedHasChanged(value);
                else if (UpperLayer != null)
                    UpperLayer.LowerLayerConnectedHasChanged(value);

                if (value)
                {
                    if (Connected != null)
                        Connected(this, EventArgs.Empty);
                }
                else
                {
                    if (Disconnected != null)
                        Disconnected(this, EventArgs.Empty);
                }
            }
        }

        public event EventHandler<EventArgs> Connected;
        public event EventHandler<EventArgs> Disconnected;

        /// <summary>
        /// The default makes a layer follow the one below it exactly. A layer with its own
        /// connection state should override this.
        /// </summary>
        public virtual void LowerLayerConnectedHasChanged(bool isConnected)
        {
            // If the layer below us has established a connection (or lost it),
            // then we will simply pass that value to the upper layers.  We are
            // just a pass-through layer.
            IsConnected = isConnected;
        }

        /// <summary>
        /// Called by a layer above this one to send a raw data buffer.  If this layer operates on
        /// type TMessage, such as NtripMessage, it will leave it to the layer below to handle,
        /// else it will need to process the buffer into type TMessage and handle it itself.
        /// </summary>
        /// <param name="buffer">a byte array for raw data from the layer above</param>
        /// <returns>a TransmitResult which holds transmitted info and any error associated</returns>
        public abstract TransmitResult TransmitRawData(byte[] buffer);

        /// <summary>
        /// Called by a layer above this one to send a message of type TMessage.  If this layer operates
        /// on raw data, it will have to handle it here in some way, or if it's not the bottom-most layer,
        /// pass it to the layer below.
        /// </summary>
        /// <param name="message">a message from the layer above</param>
        /// <returns>a TransmitResult which holds transmitted info and any error associated</returns>
        public abstract TransmitResult TransmitMessage(TMessage message);

        /// <summary>
        /// Called by the driver below if it doesn't operate on type TMessage, we __may__ need to
        /// handle this raw buffer and pass it up as type TMessage
        /// </summary>
        /// <param name="buffer"></param>
        public abstract void HandleReceivedRawData(byte[] buffer);

        /// <summary>
        /// Called by either us or the lower layer because we operator on type TMessage,
        /// we can simply pass it up as we've handled it.
        /// </summary>
        /// <param name="message"></param>
        protected abstract void HandleReceivedMessage(TMessage message);
    }
}

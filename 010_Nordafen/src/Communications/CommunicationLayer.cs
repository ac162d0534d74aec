/*
 * Base for one typed layer in a communication stack. Each layer turns raw byte buffers and
 * TMessage objects into each other, passes data up to UpperLayer or the owning stack, and passes
 * it down to LowerLayer. The stack assigns Stack, UpperLayer and LowerLayer. Subclasses supply the
 * abstract transmit and receive handlers and set IsConnected, which is passed upward layer by
 * layer until the top layer notifies the stack.
 */
using System;
using System.Collections.Generic;

namespace Nordafen.Communications {
	public abstract class CommunicationLayer<TMessage> : ICommunicationLayer where TMessage : class {
		//
		// Implementations should implement these
		//
		public abstract TransmitResult TransmitRawData( byte[] buffer );
		public abstract TransmitResult TransmitMessage( TMessage message );
		public abstract void HandleReceivedRawData( byte[] buffer );
		protected abstract void HandleReceivedMessage( TMessage message );

		public string Name { get; private set; }
		public Type MessageType => typeof( TMessage );
		public ICommunicationStack Stack { get; set; }
		public ICommunicationLayer UpperLayer { get; set; }
		public ICommunicationLayer LowerLayer { get; set; }
		public bool IsTopLayer => Stack?.TopLayer == this;
		public bool IsBottomLayer => Stack?.BottomLayer == this;
		public event Action< string > NewDebugMessage;
		public event Action Connected;
		public event Action Disconnected;
		public virtual bool WillThrottle => false;
		private bool _isConnected = false;
		public bool IsConnected {
			get => _isConnected;
			protected set {
				// Assigning the same value again is ignored, so events and upward propagation fire
				// only on real transitions.
				if( _isConnected == value ) { return; }
				_isConnected = value;
				DebugMessage( value ? "Connection established" : "Connection lost" );
				// The top layer reports to the stack, and lower layers push the change to the
				// layer above. The default LowerLayerConnectedHasChanged sets that layer's own
				// IsConnected, which carries the change up the chain.
				if( IsTopLayer ) {
					Stack.LayersConnectedHasChanged( value );
				}
				else if( UpperLayer != null ) {
					UpperLayer.LowerLayerConnectedHasChanged( value );
				}
				if( value ) {
					Connected?.Invoke();
				}
				else {
					Disconnected?.Invoke();
				}
			}
		}
		public virtual void LowerLayerConnectedHasChanged( bool isConnected ) {
			IsConnected = isConnected;
		}

		public CommunicationLayer( string name ) {
			Name = name;
		}

		public void DebugMessage( string message ) {
			NewDebugMessage?.Invoke( message );
		}

		//
		// ICommunicationLayer
		//
		public TransmitResult TransmitMessageObj( object message ) {
			// A type mismatch is reported as InvalidMessage instead of being thrown; the stack's
			// transmit loop dequeues a message that gets this result.
			if( message is TMessage ) {
				return TransmitMessage( (TMessage)message );
			}
			return TransmitResult.InvalidMessage;
		}
		public void HandleReceivedMessageObj( object message ) {
			TMessage tmsg = message as TMessage;
			// A message of the wrong type is dropped without any error.
			if( tmsg != null ) { HandleReceivedMessage( tmsg ); }
		}

		//
		// Helper methods for sending to other layers
		//
		protected void SendRawDataUp( byte[] buffer ) {
			if( UpperLayer != null ) {
				UpperLayer.HandleReceivedRawData( buffer );
			}
			else if( Stack != null && Stack.MessageType == typeof( byte[] ) && IsTopLayer ) {
				Stack.HandleReceivedMessage( buffer );
			}
		}
		protected void SendMessageUp( TMessage message ) {
			// The message goes to the upper layer if its type fits, otherwise to the stack if the
			// stack's type fits; if neither fits, it is dropped.
			if( UpperLayer != null && UpperLayer.MessageType.IsAssignableFrom( message.GetType() ) ) {
				UpperLayer.HandleReceivedMessageObj( message );
			}
			else if( Stack != null && Stack.MessageType.IsAssignableFrom( message.GetType() ) ) {
				Stack.HandleReceivedMessage( message );
			}
		}
		protected TransmitResult SendRawDataDown( byte[] buffer ) {
			if( LowerLayer == null ) {
				return TransmitResult.InvalidStack;
			}
			return LowerLayer.TransmitRawData( buffer );
		}
		protected TransmitResult SendMessageDown( object message ) {
			if( LowerLayer == null ) {
				return TransmitResult.InvalidStack;
			}
			try {
				return LowerLayer.TransmitMessageObj( message );
			}
			catch( NotImplementedException ) {
				return TransmitResult.InvalidStack;
			}
		}

		//
		// Life cycle management by the worker thread
		//
		public virtual void OnStart() { }
		/// <summary>
		/// The stack's worker thread calls this once per cycle, after queued transmits, with cycles
		/// spaced at least MinCycleTime milliseconds apart.
		/// </summary>
		public virtual void OnPeriodic() { }
		public virtual void OnFinish() { }
	}
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Nordafen.Communications {
	/// <summary>
	/// Messages queue on the caller's side and are sent down by a single worker thread. Received
	/// messages are queued for Receive or ReceiveCasted.
	/// </summary>
	public class CommunicationStack< TMessage > : ICommunicationStack where TMessage : class {

		// Worker thread management
		private Thread _workerThread = null;
		private bool _shouldRun = false;
		private ConcurrentQueue< TMessage > _transmitQueue = new ConcurrentQueue<TMessage>();
		private ConcurrentQueue<TMessage> _receiveQueue = new ConcurrentQueue<TMessage>();
		private List<ICommunicationLayer> _layers = new List<ICommunicationLayer>();

		// Messages
		public Type MessageType => typeof( TMessage );

		// Layers
		public List<ICommunicationLayer> Layers => _layers;
		/// <summary>
		/// Index 0 is the top of the stack. Higher indices are lower layers.
		/// </summary>
		public ICommunicationLayer TopLayer => _layers.FirstOrDefault();
		public ICommunicationLayer BottomLayer => _layers.LastOrDefault();
		public event Action Connected;
		public event Action Disconnected;
		public event Action NotifyNewMessage;
		public event Action< string > NewDebugMessage;
		//
		// Connectivity
		// Calculated based on underlying layers
		//
		// Outside code should not set layer.IsConnected directly, or call LayersConnectedHasChanged
		// That's its job, to keep things in sync and handle stack level propogation
		//
		public bool IsConnected => TopLayer != null && TopLayer.IsConnected;
		public void LayersConnectedHasChanged( bool isConnected ) {
			DebugMessage( isConnected ? "CONNECTED" : "DISCONNECTED" );
			if( isConnected) {
				Connected?.Invoke();
			}
			else {
				Disconnected?.Invoke();
			}
		}

		//
		// Queue information
		//
		public int PendingTransmits => _transmitQueue.Count;
		public int PendingReceives => _receiveQueue.Count;

		//
		// Configuring layers
		//
		// If using Replace, be careful to make sure lower layers will be
		// compatible. Can't check for this, actually.
		//
		public void AddLayer( ICommunicationLayer layer, Placement placement, ICommunicationLayer existingLayer) {
			// Layer links are rewritten in place, so layout changes are refused while the worker
			// iterates _layers.
			if( IsRunning ) {
				throw new CommunicationException( "Cannot add layer while worker is running" );
			}
			if( existingLayer != null && !_layers.Contains( existingLayer ) ) {
				throw new CommunicationException( "Existing layer not found in stack");
			}
			layer.UpperLayer = null;
			layer.LowerLayer = null;
			layer.Stack = this;
			switch ( placement ) {
				case Placement.Above:
					if( existingLayer == null ) {
						_layers.Insert( 0, layer );
					}
					else {
						// Above an existing layer means inserting at its index, which pushes the
						// existing layer down.
						_layers.Insert( _layers.IndexOf( existingLayer ), layer);
					}
					break;
				case Placement.Below:
					if( existingLayer == null ) {
						_layers.Add( layer );
					}
					else {
						_layers.Insert( _layers.IndexOf( existingLayer ) + 1, layer );
					}
					break;
				case Placement.Replace:
					if( existingLayer == null ) {
						throw new CommunicationException("Could not replace existing layer: existing layer not found");
					}
					// The new layer is inserted before the old one is removed, so it takes the old
					// layer's index.
					_layers.Insert( _layers.IndexOf( existingLayer ), layer );
					_layers.Remove( existingLayer );
					existingLayer.Stack = null;
					break;
			}
			SetLayersAfterChange();
		}
		public void RemoveLayer( ICommunicationLayer layer) {
			if( IsRunning ) {
				throw new CommunicationException( "Cannot remove layer while worker is running" );
			}
			if( !_layers.Contains( layer ) ) {
				throw new CommunicationException( "Cannot remove layer: not found in stack" );
			}
			layer.UpperLayer = null;
			layer.LowerLayer = null;
			layer.Stack = null;
			_layers.Remove( layer );
			SetLayersAfterChange();
		}
		/// <summary>
		/// Every link is rebuilt from list order after each change, so earlier
		/// UpperLayer/LowerLayer values never survive.
		/// </summary>
		private void SetLayersAfterChange() {

			// Set linkages among layers
			for( int i = 0; i < _layers.Count; i++ ) {
				_layers[ i ].UpperLayer = ( i > 0 ) ? _layers[ i - 1 ] : null;
				_layers[ i ].LowerLayer = ( i < _layers.Count - 1 ) ? _layers[ i + 1 ] : null;
			}
			// Create visual debugging message showing layer setup
			if( _layers.Count == 0) {
				DebugMessage( "Layers updated: No layers in stack." );
			}
			else {
				DebugMessage( $"Layers updated: {string.Join(" <-> ", _layers.Select( layer => layer.Name )) }" );
			}
		}
		private void ValidateStack() {
			if( Layers.Count == 0 ) {
				throw new CommunicationException( CommunicationError.InvalidStack, $"No layers in stack" );
			}
			// The stack feeds TMessage to the top layer, so its type has to match exactly.
			if( MessageType != TopLayer.MessageType ) {
				throw new CommunicationException( CommunicationError.InvalidStack, $"Top layer has invalid message type" );
			}
		}

		//
		// Worker thread loop control
		//
		public bool IsRunning {
			get {
				lock( this ) {
					return _workerThread != null && _workerThread.IsAlive;
				}
			}
		}
		private bool ShouldRun {
			get {
				lock( this ) {
					return _shouldRun;
				}
			}
			set {
				lock( this ) {
					_shouldRun = value;
				}
			}
		}
		public void Start() {

			// A stop request leaves IsRunning true until the current loop pass finishes. Start
			// waits for that before creating a new thread.
			if( IsRunning && ShouldRun ) {
				return;
			}
			if( IsRunning && !ShouldRun ) {
				// There was a prior .Stop() causing it to exit. Wait fnish, then start again
				_workerThread.Join();
			}

			ValidateStack();
			DebugMessage( "Starting worker thread" );
			ShouldRun = true;
			_workerThread = new Thread( WorkerThreadEntry );
			_workerThread.Name = GetType().Name;
			_workerThread.IsBackground = true;
			_workerThread.Start();
		}
		public void Stop( bool waitForFinish ) {

			if( !IsRunning ) {
				return; // Not running
			}

			DebugMessage( "Stopping worker thread" );
			_shouldRun = false;
			// Have to be cognizant of not calling join from the worker thread itself
			if( waitForFinish ) {
				_workerThread.Join();
			}
		}
		/// <summary>
		/// Each layer gets OnStart once, then OnPeriodic on every cycle, then OnFinish after a
		/// stop, all on this thread.
		/// </summary>
		private void WorkerThreadEntry() {
			foreach( var layer in _layers ) {
				layer.OnStart();
			}
			while( ShouldRun ) {
				DateTime start = DateTime.Now;

				TransmitMessagesFromQueue();
				foreach( var layer in _layers ) {
					layer.OnPeriodic();
				}
				// Thread is entirely dedicated to polling stack
				int elapsedTime = Math.Max( 0, (int)( DateTime.Now - start ).TotalMilliseconds );
				if( elapsedTime < MinCycleTime ) {
					System.Threading.Thread.Sleep( MinCycleTime - elapsedTime );
				}
			}
			foreach( var layer in _layers ) {
				layer.OnFinish();
			}
		}

		public int MinCycleTime { get; set; } = 10;

		public void ClearQueues() {
			while( _transmitQueue.TryDequeue( out var msg ) );
			while( _receiveQueue.TryDequeue( out var msg ) );
		}

		//
		// Transmit
		//
		public void Transmit( object message ) {
			if( message as TMessage == null ) {
				throw new CommunicationException( CommunicationError.InvalidMessageType, $"Cannot transmit, invalid type");
			}
			DebugMessage( "TO STACK: " + message.ToString() );
			_transmitQueue.Enqueue( (TMessage)message );
		}
		// Worker thread method
		private void TransmitMessagesFromQueue() {
			// Sends queued messages for at most about one MinCycleTime per cycle, so OnPeriodic
			// still runs regularly.
			var stopTime = DateTime.Now.AddMilliseconds( MinCycleTime );
			do {

				// Do not send anything if not connected at the top of the stack
				if( !IsConnected ) {
					break;
				}

				// Do not send anything if any layer is currently throttling
				if( Layers.Exists( x => x.WillThrottle ) ) {
					break;
				}

				// See if we have a message to transmit
				if( !_transmitQueue.TryPeek( out var msg ) ) { break; }

				var result = SendMessageDown( msg as TMessage );
				switch( result ) {
					case TransmitResult.Success:
						_transmitQueue.TryDequeue( out var _ );
						DebugMessage( $"SENT: {msg.ToString()}" );
						break;
					case TransmitResult.InvalidMessage:
						// Messages that a layer rejects are dropped, so they cannot block the
						// queue forever.
						_transmitQueue.TryDequeue( out var _ );
						DebugMessage( $"Invalid message: {msg.ToString()}" );
						break;
					case TransmitResult.Throttled:
						DebugMessage( $"Could not transmit message, throttled" );
						return;
					case TransmitResult.NotConnected:
						DebugMessage( $"Could not transmit message, not connected" );
						return;
					case TransmitResult.InvalidStack:
						// An invalid stack ends the worker loop, and the layers still get OnFinish.
						DebugMessage( "Failed to transmit because the communication stack is invalid" );
						ShouldRun = false;
						return;
				}

			} while( DateTime.Now < stopTime );
		}
		// Worker thread method
		private TransmitResult SendMessageDown( TMessage message ) {
			if( TopLayer == null ) {
				return TransmitResult.InvalidStack;
			}
			// This should not happen because we set up the types as part of Start()
			try {
				return TopLayer.TransmitMessageObj( message );
			}
			catch( CommunicationException ) {
				throw;
			}
		}

		//
		// Receive
		//
		public object Receive() {
			if( _receiveQueue.TryDequeue( out var msg ) ) {
				DebugMessage( $"FROM STACK: {msg?.ToString()}" );
				return msg;
			}
			return null;
		}
		public TMessage ReceiveCasted() {
			return Receive() as TMessage;
		}

		//
		// Callback
		//
		public void HandleReceivedMessage( object message ) {
			// Layers call this from the worker thread. NotifyNewMessage fires on that thread after
			// the message is queued.
			if( message as TMessage == null ) {
				throw new CommunicationException( CommunicationError.InvalidMessageType, $"Cannot receive message, invalid message type" );
			}
			DebugMessage( $"RECEIVED: {message.ToString() }" );
			_receiveQueue.Enqueue( (TMessage)message );
			NotifyNewMessage?.Invoke();
		}

		// Printing
		private void DebugMessage( string debugMessage ) {
			NewDebugMessage?.Invoke( debugMessage );
		}
	}
}

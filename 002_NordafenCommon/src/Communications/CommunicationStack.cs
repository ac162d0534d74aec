/*
 * Runs a stack of communication layers for messages of type TMessage on one background worker
 * thread. Callers queue outgoing messages with Transmit. Each worker cycle hands queued messages
 * to the top layer, then calls OnPeriodic on every layer from top to bottom and sleeps out the
 * rest of MinCycleTime. Incoming messages reach HandleReceivedMessage, are queued and announced
 * through NotifyNewMessage, and are fetched with Receive. Layers can be added or removed only
 * while the worker is stopped, and each change rebuilds every layer's UpperLayer and LowerLayer
 * links from list order, with index 0 as the top.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Nordafen.Common.Utility;

namespace Nordafen.Common.Communications {

    public class CommunicationStack<TMessage> : ICommunicationStack where TMessage : class {
        /// <summary>
        /// Target length of one worker cycle in milliseconds; it also bounds how long a single
        /// cycle keeps sending queued messages.
        /// </summary>
        public int MinCycleTime { get; set; } = 10;

        private Thread _workerThread = null;
        private bool _shouldRun = false;

        /// <summary>
        /// Filled through Transmit from any thread; the worker peeks at the front message and
        /// dequeues it only once the top layer has accepted or rejected it.
        /// </summary>
        private ConcurrentQueue<TMessage> _transmitQueue = new ConcurrentQueue<TMessage>();
        private ConcurrentQueue<TMessage> _receiveQueue = new ConcurrentQueue<TMessage>();

        /// <summary>
        /// Ordered from top (index 0) to bottom; TopLayer and BottomLayer read the two ends of this
        /// list.
        /// </summary>
        private List<ICommunicationLayer> _layers = new List<ICommunicationLayer>();

        public Type MessageType => typeof(TMessage);
        public List<ICommunicationLayer> Layers { get { return _layers; } }
        public ICommunicationLayer TopLayer { get { return _layers.Count == 0 ? null : _layers.First(); } }
        public ICommunicationLayer BottomLayer { get { return _layers.Count == 0 ? null : _layers.Last(); } }

        public event EventHandler Connected;
        public event EventHandler Disconnected;
        public event EventHandler NotifyNewMessage;
        public event DebugMessageEventHandler NewDebugMessage;

        /// <summary>
        /// Connection state comes from the top layer alone, so with no layers it is false.
        /// </summary>
        public bool IsConnected { get { return TopLayer != null && TopLayer.IsConnected; } }

        /// <summary>
        /// Which event is raised depends only on the flag passed in, not on any state kept by the
        /// stack.
        /// </summary>
        public void LayersConnectedHasChanged(bool isConnected) {
            DebugMessage(isConnected ? "CONNECTED" : "DISCONNECTED");
            if(isConnected) Connected?.Invoke(this, EventArgs.Empty);
            else Disconnected?.Invoke(this, EventArgs.Empty);
        }

        public int PendingTransmits => _transmitQueue.Count;
        public int PendingReceives => _receiveQueue.Count;

        /// <summary>
        /// Inserts a layer relative to existingLayer, or at an end of the stack when existingLayer
        /// is null: Above with null makes it the new top, and Below with null makes it the new
        /// bottom. Example with layers [A, B] and new layer C: Below A inserts at index 0 + 1 and
        /// Above B inserts at index 1, and both give [A, C, B]. Replace puts the new layer at the
        /// old layer's index, then removes the old layer and detaches it from the stack.
        /// </summary>
        public void AddLayer(ICommunicationLayer layer, Placement placement, ICommunicationLayer existingLayer) {
            if(IsRunning) throw new CommunicationException("Cannot add layer while worker is running");
            if(existingLayer != null && !_layers.Contains(existingLayer)) throw new CommunicationException("Existing layer not found in stack");

            // Old links are cleared because SetLayersAfterChange recomputes them for every layer
            // from the new list order.
            layer.UpperLayer = null;
            layer.LowerLayer = null;
            layer.Stack = this;

            switch(placement) {
                case Placement.Above: {
                        if(existingLayer == null) {
                            _layers.Insert(0, layer);
                        } else {
                            _layers.Insert(_layers.IndexOf(existingLayer), layer);
                        }
                    } break;
                case Placement.Below: {
                        if(existingLayer == null) {
                            _layers.Add(layer);
                        } else {
                            _layers.Insert(_layers.IndexOf(existingLayer) + 1, layer);
                        }
                    } break;
                case Placement.Replace: {
                        if(existingLayer == null) {
                            throw new CommunicationException("Could not replace existing layer: existing layer not found");
                        }

                        _layers.Insert(_layers.IndexOf(existingLayer), layer);
                        _layers.Remove(existingLayer);
                        existingLayer.Stack = null;
                    } break;
            }

            SetLayersAfterChange();
        }

        public void RemoveLayer(ICommunicationLayer layer) {
            if(IsRunning) throw new CommunicationException("Cannot remove layer while worker is running");
            if(!_layers.Contains(layer)) throw new CommunicationException("Cannot remove layer: not found in stack");

            layer.UpperLayer = null;
            layer.LowerLayer = null;
            layer.Stack = null;

            _layers.Remove(layer);

            SetLayersAfterChange();
        }

        /// <summary>
        /// Rebuilds the neighbour links from list order: the first layer gets no UpperLayer and the
        /// last gets no LowerLayer.
        /// </summary>
        private void SetLayersAfterChange() {
            for(int x = 0; x < _layers.Count; ++x) {
                _layers[x].UpperLayer = x > 0 ? _layers[x - 1] : null;
                _layers[x].LowerLayer = x < (_layers.Count - 1) ? _layers[x + 1] : null;
            }

            if(_layers.Count == 0) {
                DebugMessage("Layers updated: No layers in stack.");
            } else {
                DebugMessage("Layers updateD: " + string.Join(" <-> ", _layers.Select(layer => layer.Name).ToArray()));
            }
        }

        /// <summary>
        /// Start calls this before it creates any thread, so an empty stack, or a top layer whose
        /// MessageType differs from TMessage, fails on the caller's thread.
        /// </summary>
        private void ValidateStack() {
            if(Layers.Count == 0) throw new CommunicationException(CommunicationError.InvalidStack, "No layers in stack");
            if(MessageType != TopLayer.MessageType) throw new CommunicationException(CommunicationError.InvalidStack, "Top layer has invalid message type");
        }

        /// <summary>
        /// The lock on this instance also guards ShouldRun, so caller threads and the worker read
        /// both flags under the same monitor.
        /// </summary>
        public bool IsRunning { get { lock(this) return _workerThread != null && _workerThread.IsAlive; } }

        private bool ShouldRun { get { lock(this) return _shouldRun; } set { lock(this) _shouldRun = value; } }

        /// <summary>
        /// Returns at once if a worker is running and has not been asked to stop. If a worker is
        /// still winding down after Stop, this waits for that thread to end before a new one starts
        /// over the same layers.
        /// </summary>
        public void Start() {
            if(IsRunning && ShouldRun) return;
            if(IsRunning && !ShouldRun) _workerThread.Join();

            ValidateStack();

            DebugMessage("Starting worker thread");

            ShouldRun = true;

            _workerThread = new Thread(WorkerThreadEntry);
            _workerThread.Name = GetType().Name;
            // A background thread does not keep the process alive once its foreground threads have
            // ended.
            _workerThread.IsBackground = true;
            _workerThread.Start();
        }

        /// <summary>
        /// Only clears the run flag. The worker notices it at the top of its next cycle, calls
        /// OnFinish on every layer and exits, and with waitForFinish the caller blocks until that
        /// has happened.
        /// </summary>
        public void Stop(bool waitForFinish) {
            if(!IsRunning) return;

            DebugMessage("Stopping worker thread");

            _shouldRun = false;
            if(waitForFinish) _workerThread.Join();
        }

        /// <summary>
        /// Layer OnStart calls, the cycle loop and OnFinish calls all run on this worker thread,
        /// each going over the layers from top to bottom.
        /// </summary>
        private void WorkerThreadEntry() {
            foreach(var layer in _layers) {
                layer.OnStart();
            }

            while(ShouldRun) {
                DateTime cycleStart = DateTime.Now;

                //First look at the transmit queue...
                TransmitMessagesFromQueue();

                //Next, give all of the layers the chance to do whatever periodically...
                foreach(var layer in _layers) {
                    layer.OnPeriodic();
                }

                // Example with MinCycleTime 10: a cycle that took 3 ms sleeps for 7 ms, and one
                // that took 12 ms does not sleep. Math.Max keeps a backward clock change from
                // producing a negative length.
                int cycleLength = Math.Max(0, (int)(DateTime.Now - cycleStart).TotalMilliseconds);
                if(cycleLength < MinCycleTime) {
                    Thread.Sleep(MinCycleTime - cycleLength);
                }
            }

            foreach(var layer in _layers) {
                layer.OnFinish();
            }
        }

        /// <summary>
        /// Drains both queues by dequeuing until each one reports empty.
        /// </summary>
        public void ClearQueues() {
            while(_transmitQueue.TryDequeue(out TMessage failure));
            while(_receiveQueue.TryDequeue(out TMessage message));
        }

        /// <summary>
        /// Rejects anything that is not a TMessage with InvalidMessageType. An accepted message
        /// only waits in the queue, so the actual send happens later on the worker thread and its
        /// result is not reported to this caller.
        /// </summary>
        public void Transmit(object message) {
            if(!(message is TMessage typedMessage)) {
                throw new CommunicationException(CommunicationError.InvalidMessageType, "Cannot transmit, invalid type");
            }

            DebugMessage("TO STACK: " + message.ToString());

            _transmitQueue.Enqueue(typedMessage);
        }

        /// <summary>
        /// Sends from the front of the queue for about MinCycleTime milliseconds, one message per
        /// pass. It stops early when the stack is disconnected, when any layer reports
        /// WillThrottle, or when the queue is empty. A message is dequeued only after Success or
        /// InvalidMessage, so a Throttled or NotConnected message stays first and is retried next
        /// cycle, which keeps the send order.
        /// </summary>
        private void TransmitMessagesFromQueue() {
            DateTime end = DateTime.Now.AddMilliseconds(MinCycleTime);

            do {
                if(!IsConnected) return;

                //If any layer is asking us to throttle...
                if(_layers.Exists(x => x.WillThrottle)) return;

                //Look at the first message in the queue...
                if(!_transmitQueue.TryPeek(out TMessage message)) return;

                //Try to send it...
                var error = SendMessageDown(message);

                switch(error) {
                    case TransmitResult.Success: {
                            //Message was accepted, take it off the queue and keep going until we can't anymore...
                            _transmitQueue.TryDequeue(out TMessage written);
                            DebugMessage("SENT: " + message.ToString());
                        }
                        break;
                    case TransmitResult.InvalidMessage: {
                            //Message was not accepted, and won't be accepted, so take it off the queue and continue with next message...
                            _transmitQueue.TryDequeue(out TMessage failure);
                            DebugMessage("Invalid message: " + message.ToString());
                        }
                        break;
                    case TransmitResult.Throttled: {
                            //Could not transmit this run, so just stop trying...
                            DebugMessage("Could not transmit message, throttled");
                            return;
                        }
                    case TransmitResult.NotConnected: {
                            //Could not transmit this run, so just stop trying...
                            DebugMessage("Could not transmit message, not connected");
                            return;
                        }
                    case TransmitResult.InvalidStack: {
                            //Can't transmit because stack is invalid, so just stop trying; the layers still get OnFinish...
                            DebugMessage("Failed to transmit because the communication stack is invalid");
                            // The current cycle still finishes its OnPeriodic calls and its sleep
                            // before the loop condition sees the cleared flag.
                            ShouldRun = false;
                            return;
                        }
                }
            } while(DateTime.Now < end);
        }

        /// <summary>
        /// Messages always enter at the top layer; an empty stack yields InvalidStack here instead
        /// of a null dereference.
        /// </summary>
        private TransmitResult SendMessageDown(TMessage message) {
            if(TopLayer == null) return TransmitResult.InvalidStack;

            try {
                return TopLayer.TransmitMessageObj(message);
            } catch(CommunicationException) {
                throw;
            }
        }

        /// <summary>
        /// Returns the oldest received message, or null when none is waiting.
        /// </summary>
        public object Receive() {
            if(_receiveQueue.TryDequeue(out TMessage message)) {
                DebugMessage("FROM STACK: " + message?.ToString());
                return message;
            }

            return null;
        }

        public TMessage ReceiveCasted() {
            object rxMessage = Receive();
            return rxMessage as TMessage;
        }

        /// <summary>
        /// The message is enqueued before NotifyNewMessage is raised, so a handler that calls
        /// Receive finds it. The event runs on whichever thread called this method.
        /// </summary>
        public void HandleReceivedMessage(object message) {
            if(!(message is TMessage typedMessage)) {
                throw new CommunicationException(CommunicationError.InvalidMessageType, "Cannot receive message, invalid message type");
            }

            DebugMessage("RECEIVED: " + message.ToString());
            _receiveQueue.Enqueue(typedMessage);
            NotifyNewMessage?.Invoke(this, EventArgs.Empty);
        }

        private void DebugMessage(string debugMessage) {
            NewDebugMessage?.Invoke(this, new DebugMessageEventArgs(debugMessage));
        }
    }
}

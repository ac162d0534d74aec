using System.Collections.Generic;
using System.Linq;
using System.Collections;

using System.Threading;
using System.IO.Ports;

namespace Nordafen.Communications.Serial
{
	/// <summary>
	/// Implements an application that copies data between two serial ports. 
	/// Can receive data from one port, then send it out the other port, and vice versa.
	/// 
	/// This is useful if you don't have two serial ports to connect to a device. You can run
	/// a program on the same computer to copy data between the ports. Although not elegant,
	/// it accomplishes the same thing in order to talk to an FPGA.
	/// 
	/// Best used as a background thread.
	/// </summary>
	public class SerialCopier
	{
		private Thread _thread;
		private bool _keepRunning;

		public bool IsRunning
		{
			get
			{
				lock (_lock)
				{
					return _thread != null && _thread.IsAlive;
				}
			}
		}

		private List<SerialStack> _stacks = new List<SerialStack>();
		private object _lock = new object();

		public SerialCopier(IEnumerable<SerialStack> stacks)
		{
			_stacks = new List<SerialStack>(stacks);
		}

		/// <summary>
		/// This method is safe to call multuiple times. It will make sure the
		/// copying happens as it should.
		/// </summary>
		public void Start()
		{
			lock (_lock)
			{
				if (IsRunning)
				{
					return;
				}
				// The flag is read without the lock on the worker thread.
				_keepRunning = true;
				_thread = new Thread(ReadWriteThreadEntry);
				_thread.IsBackground = true;
				_thread.Name = "Serial Copier Thread";
				_thread.Start();
			}
		}

		public void Stop()
		{
			lock (_lock)
			{
				if (!IsRunning)
				{
					return;
				}
				// Stop does not wait. The worker exits after finishing its current pass and
				// sleeping 10 ms.
				_keepRunning = false;
			}
		}

		private void ReadWriteThreadEntry()
		{
			while(_keepRunning)
			{
				foreach (SerialStack stack in _stacks)
				{
					// Each stack is drained fully before moving on, so one busy port can delay the
					// others.
					while (true)
					{
						byte[] data = stack.ReceiveCasted();
						if (data == null)
						{
							break;
						}
						SendToOthers(data, stack);
					}
				}

				Thread.Sleep(10);
			}
		}

		private void SendToOthers(byte[] message, SerialStack sendingStack)
		{
			// Every message is broadcast to all other ports, never echoed back to its source.
			foreach (SerialStack stack in _stacks.Where(x => x != sendingStack))
			{
				stack.Transmit(message);
			}
		}
	}
}

using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Current
{
    /// <summary>
    /// Keeps the program to one instance per machine. The first instance holds a listening socket
    /// on the loopback interface (this works across processes on Mono as well, where named mutexes
    /// do not); a later instance finds the port taken, asks the first to show itself and ends.
    /// </summary>
    public static class SingleInstance
    {
        private const int Port = 47317;
        private static TcpListener _listener;

        /// <summary>
        /// Takes the instance lock and runs show (on the caller's synchronization context) whenever
        /// a later instance starts. If another instance holds the lock, it is signalled and this
        /// process exits.
        /// </summary>
        public static void OnShowInstance(Action show)
        {
            var context = SynchronizationContext.Current;
            var listener = new TcpListener(IPAddress.Loopback, Port);
            listener.ExclusiveAddressUse = true;
            try
            {
                listener.Start();
            }
            catch (SocketException)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, Port);
                        client.GetStream().WriteByte(1);
                    }
                }
                catch (SocketException) { }
                Environment.Exit(0);
            }
            _listener = listener;
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (var client = listener.AcceptTcpClient())
                        {
                            var stream = client.GetStream();
                            var signal = stream.ReadByte();
                            // The caller closes first, so no closed connection keeps the port
                            // waiting (TIME_WAIT) and blocks the next start.
                            while (stream.ReadByte() >= 0) { }
                            if (signal == 1)
                            {
                                if (context != null)
                                    context.Post(_ => show(), null);
                                else
                                    show();
                            }
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true, Name = "SingleInstance" }.Start();
        }

        public static void Stop()
        {
            _listener?.Stop();
            _listener = null;
        }
    }
}

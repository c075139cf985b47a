using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CS_pelneFen_Tester
{
    /// <summary>
    /// Receives the messages pelneFen pushes over TCP: each connection writes one delivery and
    /// closes. It listens on a background thread and calls the handler once per delivery.
    /// </summary>
    class TCPserver
    {
        public delegate void MsgHandler();

        /// <summary>
        /// The raw text of the last delivery, set before the handler is called.
        /// </summary>
        public string iSMSresponse = "";

        MsgHandler theHandler;
        TcpListener theListener;

        public void SetEventHandler(MsgHandler handler)
        {
            theHandler = handler;
        }

        public void Start(int port)
        {
            CloseServer();
            try
            {
                TcpListener listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                theListener = listener;
                Thread listenThread = new Thread(() => Listen(listener));
                listenThread.IsBackground = true;
                listenThread.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error starting TCP server on port " + port + ": " + ex.Message);
            }
        }

        void Listen(TcpListener listener)
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return; // CloseServer stopped the listener
                }
                try
                {
                    using (client)
                    using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                    {
                        iSMSresponse = reader.ReadToEnd();
                    }
                    if (theHandler != null) theHandler();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error receiving TCP message: " + ex.Message);
                }
            }
        }

        public void CloseServer()
        {
            if (theListener == null) return;
            theListener.Stop();
            theListener = null;
        }
    }
}

/*
 * Runs an HttpListener on a background thread. For each request it reads the body as UTF-8 into
 * iSMSresponse, calls the registered handler, then answers "OK". Start closes any earlier listener
 * first, so theListener holds at most one. CloseServer closes it, which makes the blocked
 * GetContext throw and ends the loop. The handler runs on the listener thread, not on the
 * caller's.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace CS_pelneFen_Tester
{
    /// <summary>
    /// Receives the messages pelneFen pushes: each POST body is one delivery. It listens on a
    /// background thread and calls the handler once per delivery.
    /// </summary>
    class HTTPServer
    {
        public delegate void MsgHandler();

        /// <summary>
        /// The raw text of the last delivery, set before the handler is called.
        /// </summary>
        public string iSMSresponse = "";

        MsgHandler theHandler;
        HttpListener theListener;

        public void SetEventHandler(MsgHandler handler)
        {
            theHandler = handler;
        }

        public void Start(string prefix)
        {
            // Closing first lets Start be called again, for example with another prefix, without
            // the old listener keeping its port.
            CloseServer();
            HttpListener listener = new HttpListener();
            try
            {
                listener.Prefixes.Add(prefix);
                listener.Start();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error starting HTTP server on " + prefix + ": " + ex.Message);
                // theListener stays null here because CloseServer cleared it, so no listen thread
                // is started.
                return;
            }
            theListener = listener;
            Thread listenThread = new Thread(() => Listen(listener));
            // A background thread does not keep the process alive once the foreground threads end.
            listenThread.IsBackground = true;
            listenThread.Start();
        }

        void Listen(HttpListener listener)
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // CloseServer stopped the listener
                }
                try
                {
                    using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    {
                        // Deliveries are handled one at a time on this thread, so the handler sees
                        // this body until it returns and GetContext waits for the next request.
                        iSMSresponse = reader.ReadToEnd();
                    }
                    if (theHandler != null) theHandler();
                    byte[] answer = Encoding.ASCII.GetBytes("OK");
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error receiving HTTP message: " + ex.Message);
                }
            }
        }

        public void CloseServer()
        {
            if (theListener == null) return;
            try
            {
                theListener.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error closing HTTP server: " + ex.Message);
            }
            // This is cleared even when Close throws, so a later Start or CloseServer does not
            // touch this listener again.
            theListener = null;
        }
    }
}

// STAND-IN: a plain stand-in for the pelneFen SMS gateway device, a host that can't be had here.
// It is no part of the product. It takes send and query-jobs requests over HTTP and TCP on
// 127.0.0.1, queues each accepted message and pushes it back as an incoming SMS to the receiver
// it was told to push to, as an XML document of the form both programs read.
//
//   mono pelneFenGateway.exe --user admin --passwd admin --http-port 8081 --tcp-port 2040
//        --push http://127.0.0.1:8090/      (or --push tcp://127.0.0.1:8091)
//
// Answers are one line ended by CR LF: "ID: n" for a queued message, "ERR: code, description"
// for a refused request, "Jobs: n" for a query.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Threading;
using System.Web;

namespace pelneFenGateway
{
    class Job
    {
        public int ID;
        public int Priority;
        public string To = "";
        public string Modem = "";
        public string Enc = "";
        public string Text = "";
        public DateTime Queued;
    }

    static class Program
    {
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        static readonly object QueueLock = new object();
        static readonly List<Job> Queue = new List<Job>();
        static int NextID = 1;
        static string User = "admin";
        static string Passwd = "admin";
        static Uri PushTarget;

        static int Main(string[] args)
        {
            int httpPort = 0, tcpPort = 0;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--user": User = args[i + 1]; break;
                    case "--passwd": Passwd = args[i + 1]; break;
                    case "--http-port": httpPort = int.Parse(args[i + 1]); break;
                    case "--tcp-port": tcpPort = int.Parse(args[i + 1]); break;
                    case "--push": PushTarget = new Uri(args[i + 1]); break;
                }
            }
            if (httpPort == 0 || tcpPort == 0 || PushTarget == null)
            {
                Console.WriteLine("usage: pelneFenGateway --user U --passwd P --http-port N --tcp-port N --push http://127.0.0.1:N/|tcp://127.0.0.1:N");
                return 2;
            }
            HttpListener http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
            http.Start();
            TcpListener tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            tcp.Start();
            new Thread(() => ServeHTTP(http)) { IsBackground = true }.Start();
            new Thread(() => ServeTCP(tcp)) { IsBackground = true }.Start();
            Console.WriteLine("pelneFen stand-in ready: HTTP " + httpPort + ", TCP " + tcpPort + ", pushing to " + PushTarget);
            PushLoop();
            return 0;
        }

        static void ServeHTTP(HttpListener http)
        {
            while (true)
            {
                HttpListenerContext context = http.GetContext();
                try
                {
                    // RawUrl keeps the query as it was sent, still URL-encoded.
                    string answer = Answer(context.Request.RawUrl, true);
                    byte[] bytes = Encoding.ASCII.GetBytes(answer);
                    context.Response.ContentType = "text/plain";
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine("HTTP request failed: " + ex.Message);
                }
            }
        }

        static void ServeTCP(TcpListener tcp)
        {
            while (true)
            {
                TcpClient client = tcp.AcceptTcpClient();
                try
                {
                    using (client)
                    {
                        NetworkStream stream = client.GetStream();
                        string line = new StreamReader(stream, Latin1).ReadLine() ?? "";
                        byte[] bytes = Encoding.ASCII.GetBytes(Answer(line, false));
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("TCP request failed: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Answers one request, "/sendmsg?..." or "/queryjobs?...". Over HTTP the values are
        /// URL-encoded (as ISO-8859-1), over TCP they come as typed. text is always the last
        /// parameter, so it takes the rest of the request.
        /// </summary>
        static string Answer(string request, bool urlEncoded)
        {
            Console.WriteLine("request: " + request);
            int q = request.IndexOf('?');
            string command = q < 0 ? request : request.Substring(0, q);
            Dictionary<string, string> p = new Dictionary<string, string>();
            string rest = q < 0 ? "" : request.Substring(q + 1);
            while (rest.Length > 0)
            {
                int eq = rest.IndexOf('=');
                if (eq < 0) break;
                string name = rest.Substring(0, eq);
                int amp = name == "text" ? -1 : rest.IndexOf('&', eq);
                string value = amp < 0 ? rest.Substring(eq + 1) : rest.Substring(eq + 1, amp - eq - 1);
                p[name] = urlEncoded ? HttpUtility.UrlDecode(value, Latin1) : value;
                rest = amp < 0 ? "" : rest.Substring(amp + 1);
            }
            string answer;
            if (Get(p, "user") != User || Get(p, "passwd") != Passwd) answer = "ERR: 1, Wrong user or password";
            else if (command.EndsWith("/sendmsg")) answer = Send(p);
            else if (command.EndsWith("/queryjobs"))
            {
                int priority = ParsePriority(Get(p, "priority"));
                lock (QueueLock) answer = "Jobs: " + Queue.FindAll(j => j.Priority == priority).Count;
            }
            else answer = "ERR: 4, Unknown command";
            Console.WriteLine("answer: " + answer);
            return answer + "\r\n";
        }

        static string Send(Dictionary<string, string> p)
        {
            string to = Get(p, "to").Trim('"');
            string group = Get(p, "group").Trim('"');
            if (to.Length == 0 && group.Length == 0) return "ERR: 2, Missing phone number or group";
            string text = Get(p, "text");
            if (text.Length == 0) return "ERR: 3, Missing message text";
            Job job = new Job();
            job.Enc = Get(p, "enc");
            if (job.Enc == "2")
            {
                // Unicode comes as hex bytes joined by ';', one byte a character.
                StringBuilder decoded = new StringBuilder();
                foreach (string hex in text.Split(';'))
                {
                    decoded.Append((char)int.Parse(hex, NumberStyles.HexNumber));
                }
                text = decoded.ToString();
            }
            job.Text = text;
            job.To = to.Length > 0 ? to : group;
            job.Modem = Get(p, "modem").Length > 0 ? Get(p, "modem") : "1";
            job.Priority = ParsePriority(Get(p, "priority"));
            job.Queued = DateTime.Now;
            lock (QueueLock)
            {
                job.ID = NextID++;
                Queue.Add(job);
            }
            return "ID: " + job.ID;
        }

        static string Get(Dictionary<string, string> p, string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        static int ParsePriority(string priority)
        {
            int value;
            return int.TryParse(priority, out value) ? value : 0;
        }

        /// <summary>
        /// Once the oldest queued message has waited a second, every queued message goes out in
        /// one document. A delivery that fails stays queued and is tried again.
        /// </summary>
        static void PushLoop()
        {
            while (true)
            {
                Thread.Sleep(200);
                List<Job> due;
                lock (QueueLock)
                {
                    if (Queue.Count == 0 || DateTime.Now - Queue[0].Queued < TimeSpan.FromSeconds(1)) continue;
                    due = new List<Job>(Queue);
                }
                StringBuilder doc = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<Messages>\r\n");
                DateTime now = DateTime.Now;
                foreach (Job job in due)
                {
                    doc.Append("<SMS><MessageIndex>" + job.ID + "</MessageIndex>");
                    doc.Append("<ModemInfo>" + SecurityElement.Escape(job.Modem) + "</ModemInfo>");
                    doc.Append("<SenderNumber>+" + SecurityElement.Escape(job.To) + "</SenderNumber>");
                    doc.Append("<Date>" + now.ToString("yy/MM/dd", CultureInfo.InvariantCulture) + "</Date>");
                    doc.Append("<Time>" + now.ToString("HH:mm:ss", CultureInfo.InvariantCulture) + "</Time>");
                    doc.Append("<EncodingFlag>" + SecurityElement.Escape(job.Enc) + "</EncodingFlag>");
                    doc.Append("<Message>" + SecurityElement.Escape(job.Text) + "</Message></SMS>\r\n");
                }
                doc.Append("</Messages>\r\n");
                try
                {
                    Push(doc.ToString());
                    lock (QueueLock) Queue.RemoveRange(0, due.Count);
                    Console.WriteLine("delivered " + due.Count + " message(s) to " + PushTarget);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("delivery to " + PushTarget + " failed, kept queued: " + ex.Message);
                    Thread.Sleep(1000);
                }
            }
        }

        static void Push(string document)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(document);
            if (PushTarget.Scheme == "tcp")
            {
                using (TcpClient client = new TcpClient(PushTarget.Host, PushTarget.Port))
                {
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
                return;
            }
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(PushTarget);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.ContentLength = bytes.Length;
            using (Stream body = request.GetRequestStream())
            {
                body.Write(bytes, 0, bytes.Length);
            }
            request.GetResponse().Close();
        }
    }
}

using System;
using System.IO;
using System.Net.Sockets;

namespace CS_pelneFen_Tester
{
	/// <summary>
	/// Sends one request line to pelneFen over TCP and returns its answer line.
	/// </summary>
	class smsTCP
	{
		public string SendTCPMessage(string ip, int port, string message)
		{
			try
			{
				// The text goes as typed, so Extended ASCII is written as ISO-8859-1.
				System.Text.Encoding latin1 = System.Text.Encoding.GetEncoding("ISO-8859-1");
				using (TcpClient client = new TcpClient(ip, port))
				{
					NetworkStream stream = client.GetStream();
					byte[] request = latin1.GetBytes(message);
					stream.Write(request, 0, request.Length);
					// pelneFen answers one line and closes.
					return new StreamReader(stream, latin1).ReadToEnd();
				}
			}
			catch(Exception ex)
			{
				// Not an answer of the gateway, so smsParser reads no ID from it.
				return "Could not reach pelneFen: " + ex.Message;
			}
		}
	}
}

using System;
using System.IO;
using System.Net;

namespace CS_pelneFen_Tester
{
	/// <summary>
	/// Sends one request to pelneFen over HTTP and returns its answer as text.
	/// </summary>
	class smsHTTP
	{
		public string SendHTTPMessage(string url)
		{
			try
			{
				WebRequest request = WebRequest.Create(url);
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
				{
					return reader.ReadToEnd();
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

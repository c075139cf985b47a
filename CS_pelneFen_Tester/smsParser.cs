namespace CS_pelneFen_Tester
{
	/// <summary>
	/// Reads pelneFen's answers: "ID: n" for a queued message, "ERR: code, description" for a
	/// refused one.
	/// </summary>
	class smsParser
	{
		/// <summary>
		/// Returns the message ID, -2 for an error code with a description, -1 for anything else.
		/// </summary>
		public int ParseID(string response)
		{
			string answer = response.Trim();
			int id;
			if(answer.StartsWith("ID:") && int.TryParse(answer.Substring(3).Trim(), out id))
			{
				return id;
			}
			if(answer.StartsWith("ERR:") && answer.IndexOf(',') > 0)
			{
				return -2;
			}
			return -1;
		}

		public string GetErrorDesc(string response)
		{
			string answer = response.Trim();
			return answer.Substring(answer.IndexOf(',') + 1).Trim();
		}
	}
}

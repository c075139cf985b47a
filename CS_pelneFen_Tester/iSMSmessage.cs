/*
 * Holds one message record as public string fields with an integer index and an error flag; Clear
 * returns the object to its initial empty state for reuse.
 */
namespace CS_pelneFen_Tester
{
    class iSMSmessage
    {
        public int MessageIndex;
        public string SenderNumber = "";
        public string Date = "";
        public string Time = "";
        public string EncodingFlag = "";
        public string Message = "";
        public string ModemInfo = "";

        public string pelneFen_Message = "";

        public bool Error;

        /// <summary>
        /// Sets every field back to the value it starts with: zero, empty string or false.
        /// </summary>
        public void Clear()
        {
            MessageIndex = 0;
            SenderNumber = "";
            Date = "";
            Time = "";
            EncodingFlag = "";
            Message = "";
            ModemInfo = "";
            pelneFen_Message = "";
            Error = false;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml;

namespace CS_pelneFen_Tester
{
    /// <summary>
    /// Reads one delivery: an XML document whose root holds one element per message, with the
    /// children MessageIndex, ModemInfo, SenderNumber, Date, Time, EncodingFlag and Message.
    /// </summary>
    class iSMSnonpollingMsgParser
    {
        List<iSMSmessage> ParsedMessages = new List<iSMSmessage>();

        /// <summary>
        /// Returns how many messages the delivery holds, 0 when it is no such document.
        /// </summary>
        public int ParseMessages(string theMessages)
        {
            ParsedMessages.Clear();
            XmlDocument doc = new XmlDocument();
            try
            {
                doc.LoadXml(theMessages);
            }
            catch (Exception)
            {
                return 0;
            }
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node.NodeType != XmlNodeType.Element) continue;
                iSMSmessage msg = new iSMSmessage();
                msg.pelneFen_Message = node.OuterXml;
                // A missing field, or an index that is not a whole number, sets Error.
                msg.Error = !int.TryParse(GetField(node, "MessageIndex", msg), out msg.MessageIndex);
                msg.ModemInfo = GetField(node, "ModemInfo", msg);
                msg.SenderNumber = GetField(node, "SenderNumber", msg);
                msg.Date = GetField(node, "Date", msg);
                msg.Time = GetField(node, "Time", msg);
                msg.EncodingFlag = GetField(node, "EncodingFlag", msg);
                msg.Message = GetField(node, "Message", msg);
                ParsedMessages.Add(msg);
            }
            return ParsedMessages.Count;
        }

        string GetField(XmlNode node, string name, iSMSmessage msg)
        {
            XmlElement field = node[name];
            if (field == null)
            {
                msg.Error = true;
                return "";
            }
            return field.InnerText;
        }

        /// <summary>
        /// Messages are counted from 1.
        /// </summary>
        public iSMSmessage GetParsedSMS(int i)
        {
            return ParsedMessages[i - 1];
        }
    }
}

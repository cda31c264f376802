/*
 * Sorts text lines by their leading keyword (FATAL or ERROR, WARNING, MESSAGE, PROGRESS) and sends
 * the text after the first colon to Messenger under a matching message name. Lines with none of
 * these keywords are dropped. ParseNumber is a static helper that reads an "actual/total" pair of
 * counters.
 */
using System;
using XRayOffice.Messaging;

namespace XLabGUI
{
	internal class MessageParser : IDisposable
	{
		static MessageParser m_this=null;

		protected MessageParser(){
		}

		public static MessageParser GetInstance()
		{
			if(m_this == null)
			{
				m_this = new MessageParser();
			}
			return m_this;
		}

		public void ParseString(string strMessage)
		{
			string strText;
			int iIndex;

			//Error_Message
			if(strMessage.Trim().StartsWith("FATAL") ||
				strMessage.Trim().StartsWith("ERROR"))
			{
				// With no colon, IndexOf gives -1, so the whole line is kept; "ERROR: disk full"
				// sends "disk full".
				strText = strMessage.Substring(strMessage.IndexOf(':')+1);
				strText = strText.Trim();
				if(strText.StartsWith("\n"))
					strText = strText.Substring(1);

				Messenger.getInstance().SendMessage(this, "Error_Message", strText);
				return;
			}

			//Warning_Message
			if(strMessage.Trim().StartsWith("WARNING"))
			{
				strText = strMessage.Substring(strMessage.IndexOf(':')+1);
				strText = strText.Trim();
				if(strText.StartsWith("\n"))
					strText = strText.Substring(1);

				Messenger.getInstance().SendMessage(this, "Warning_Message", strText);
				return;
			}

			//Message_Message
			if(strMessage.Trim().StartsWith("MESSAGE"))
			{
				strText = strMessage.Substring(strMessage.IndexOf(':')+1);
				// Text containing "******", or a '%' after its first character, is dropped without
				// sending.
				strText = strText.Trim();
				
				//"******" marks the start of a project info block
				if(strText.IndexOf("******")>=0)
					return;

				//ignore Progressmeter
				if((iIndex = strText.IndexOf('%'))>0)
					return;

				if(strText.StartsWith("\n"))
					strText = strText.Substring(1);

				//cut Projectinfonummer
				if((iIndex=strText.IndexOf('\n'))>1)
					strText = strText.Substring(0,iIndex);

				// When a newline appears after index 1, only the text before it is sent;
				// "Done\n42" sends "Done".
				Messenger.getInstance().SendMessage(this, "Message_Message", strText);
				return;
			}

			//Progress_Message
			if(strMessage.Trim().StartsWith("PROGRESS"))
			{
				// Progress text is not trimmed, and a newline is added to its end.
				strText = strMessage.Substring(strMessage.IndexOf(':')+1);
				strText = strText + "\n";
				Messenger.getInstance().SendMessage(this, "Progress_Message", strText);
				return;
			}
		}	
		
		public static void ParseNumber(string strMessage, out int iAct, out int iFrom)
		{
			// Any part that fails to parse leaves its output at 0.
			iAct=0;
			iFrom=0;
			strMessage = strMessage.Trim();
			if(strMessage.Length > 11)
				strMessage = strMessage.Substring(0,11);

			string[] strSplitted = strMessage.Split(new char[]{'/'});
			try
			{
				iAct = int.Parse(strSplitted[0]);
			}
			catch(Exception)
			{
			}

			try
			{
				// Input without '/' has no second part, so the index error is caught and iFrom
				// stays 0; "7/20" gives 7 and 20.
				iFrom = int.Parse(strSplitted[1]);
			}
			catch(Exception)
			{
			}
		}


		#region IDisposable Member
		public void Dispose()
		{
		
		}
		#endregion

	}
}

using System.Net;
using System.Net.Sockets;
using System.Text;

namespace XLabGUI
{
	/// <summary>
	/// Receives the simulator's text datagrams on a port and hands each one to the MessageParser.
	/// Start blocks until its thread is aborted; the socket is closed then.
	/// </summary>
	internal static class UdpServer
	{
		public static void Start(int iPort)
		{
			UdpClient udpClient = new UdpClient(iPort);
			try
			{
				IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
				while (true)
				{
					byte[] abData = udpClient.Receive(ref remote);
					MessageParser.GetInstance().ParseString(Encoding.ASCII.GetString(abData));
				}
			}
			finally
			{
				udpClient.Close();
			}
		}
	}
}

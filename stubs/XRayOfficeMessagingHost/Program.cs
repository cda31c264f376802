// Stand-in for the Windows service that hosts 013's MessagingServer (the service named by the core's setting
// MessagingServiceName). It registers an IpcChannel whose port name is the host part of the messaging URL,
// publishes one MessagingServer under the URL's path and delivers the queued events in a loop until the
// process is ended. Usage: XRayOfficeMessagingHost.exe [ipc://portName/objectUri], by default the core's
// MessagingServerUrl.

using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using XRayOfficeCore.Messaging;

namespace XRayOfficeMessagingHost
{
    internal static class Program
    {
        /// <summary>The default of the core's setting MessagingServerUrl.</summary>
        private const string c_strDefaultUrl = "ipc://XRayOfficeMessaging/MessagingServer.rem";

        private static void Main(string[] args)
        {
            string strUrl = args.Length > 0 ? args[0] : c_strDefaultUrl;
            // ipc://portName/objectUri
            string[] arrParts = strUrl.StartsWith("ipc://") ? strUrl.Substring("ipc://".Length).Split(new char[] { '/' }, 2) : new string[0];
            if (arrParts.Length < 2)
            {
                Console.Error.WriteLine("usage: XRayOfficeMessagingHost.exe [ipc://portName/objectUri]");
                Environment.ExitCode = 1;
                return;
            }

            Dictionary<string, string> dictChannelProperties = new Dictionary<string, string>();
            dictChannelProperties.Add("portName", arrParts[0]);
            BinaryServerFormatterSinkProvider serverSinkProvider = new BinaryServerFormatterSinkProvider();
            // the clients hand in their Abo objects by reference
            serverSinkProvider.TypeFilterLevel = TypeFilterLevel.Full;
            ChannelServices.RegisterChannel(new IpcChannel(dictChannelProperties, new BinaryClientFormatterSinkProvider(), serverSinkProvider), false);

            MessagingServer server = new MessagingServer();
            RemotingServices.Marshal(server, arrParts[1]);
            Console.WriteLine("MessagingServer published at " + strUrl);

            while (true)
            {
                try
                {
                    server.DoEventHandling();
                }
                catch (Exception ex)
                {
                    // a subscriber that throws does not end the service
                    Console.Error.WriteLine(ex.Message);
                }
                Thread.Sleep(10);
            }
        }
    }
}

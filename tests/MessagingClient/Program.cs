// The second process of tests/XRayOffice.Tests/MessagingTests.cs, not part of the program. It connects through
// RessourceManager.Messaging to the host at the URL it is given, subscribes to the events that the tests created,
// writes each delivery to its output and answers a question by raising the answer event. It ends with its input.

using System;
using System.Configuration;
using XRayOfficeCore;
using XRayOfficeCore.Messaging;

namespace XRayOffice.Tests
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // the core's setting MessagingServerUrl, pointed at the tests' host
            ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(RessourceManager).Assembly.GetType("XRayOfficeCore.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["MessagingServerUrl"] = args[0];
            MessagingServer server = RessourceManager.getInstance().Messaging;

            Abo.ReceiveAboDelegate write = (sender, e) => Console.WriteLine(sender + " " + e.Infos);
            server.SignOn("Tests", "Notice", new Abo(write));
            server.SignOn("Tests", "NoticeAsync", new Abo(write));
            server.SignOn("Tests", "Question", new Abo((sender, e) => server.RaiseEvent("Tests", "Answer", "answer to " + e.Infos)));
            Console.WriteLine("subscribed");
            Console.In.ReadToEnd();
        }
    }
}

/*
 * Tests remote event messaging between this process and a second client process, both joined over
 * an IPC remoting channel to a separately started host program. The fixture starts the host and
 * waits for its published line. It then points the core's settings at the host's URL, gets the
 * messaging server, creates four events, and only then starts the client, whose output lines are
 * queued for the tests to read. All tests share this one fixture and read client lines in turn,
 * and any setting a test changes is restored in a finally block. Dispose kills both processes.
 */
using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using XRayOfficeCore;
using XRayOfficeCore.Messaging;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// Starts the messaging host stand-in on a port name of its own, connects this process through
    /// RessourceManager.Messaging, creates the tests' events and starts the second client process
    /// (MessagingClient.exe), which subscribes to them.
    /// </summary>
    public class MessagingFixture : IDisposable
    {
        /// <summary>
        /// Events are addressed by this key together with their name.
        /// </summary>
        public const string AppKey = "Tests";
        /// <summary>
        /// The core's settings singleton is reached by reflection through its static Default
        /// property, so the tests can change the URL and event names that the core reads.
        /// </summary>
        public static readonly ApplicationSettingsBase CoreSettings = (ApplicationSettingsBase)typeof(RessourceManager).Assembly.GetType("XRayOfficeCore.Properties.Settings").GetProperty("Default").GetValue(null);
        /// <summary>
        /// A new GUID per fixture gives the run an IPC port name of its own, so no other host can
        /// answer on it.
        /// </summary>
        public readonly string Url = "ipc://XRayOfficeMessagingTest-" + Guid.NewGuid().ToString("N") + "/MessagingServer.rem";
        public MessagingServer Server;
        private readonly BlockingCollection<string> _clientLines = new BlockingCollection<string>();
        private Process _host;
        private Process _client;

        public MessagingFixture()
        {
            // A fixture whose constructor throws is never disposed, so Dispose is called here to
            // kill any process already started before the exception goes on.
            try
            {
                Connect();
            }
            catch (Exception)
            {
                Dispose();
                throw;
            }
        }

        private void Connect()
        {
            _host = Start("XRayOfficeMessagingHost.exe", Url);
            // Reading the first line blocks until the host has published its server; the core
            // connects only after that.
            Assert.StartsWith("MessagingServer published", _host.StandardOutput.ReadLine());

            CoreSettings["MessagingServerUrl"] = Url;
            Server = RessourceManager.getInstance().Messaging;
            // The events must exist before the client starts, because the client subscribes to
            // them on start-up.
            Server.CreateEvent(MessagingServer.EventType.Sync, AppKey, "Notice");
            Server.CreateEvent(MessagingServer.EventType.ASync, AppKey, "NoticeAsync");
            Server.CreateEvent(MessagingServer.EventType.Sync, AppKey, "Question");
            Server.CreateEvent(MessagingServer.EventType.Sync, AppKey, "Answer");

            _client = Start("MessagingClient.exe", Url);
            // Lines arrive on another thread and are queued; a null Data marks the end of the
            // stream and is skipped.
            _client.OutputDataReceived += (sender, e) => { if (e.Data != null) _clientLines.Add(e.Data); };
            _client.BeginOutputReadLine();
            // The client's first line confirms that its subscriptions are in place.
            Assert.Equal("subscribed", NextClientLine());
        }

        public Process Start(string strProgram, string strUrl)
        {
            // Programs run under mono from the test assembly's folder, with the path quoted and
            // the URL as the only argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(MessagingFixture).Assembly.Location), strProgram) + "\" " + strUrl);
            info.UseShellExecute = false;
            // Standard input is redirected so that a test can close it, which is how a client is
            // told to end.
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            return Process.Start(info);
        }

        public string NextClientLine()
        {
            string strLine;
            // Waits up to 10 000 ms, then fails the test instead of hanging.
            Assert.True(_clientLines.TryTake(out strLine, 10000), "no line from the client process");
            return strLine;
        }

        public void Dispose()
        {
            foreach (Process process in new[] { _client, _host })
            {
                // A process is null when a start-up failure called Dispose before that process was
                // started.
                if (process == null)
                    continue;
                try
                {
                    // Kill throws InvalidOperationException on a process that has already ended,
                    // and that exception is ignored.
                    process.Kill();
                    process.WaitForExit(5000);
                }
                catch (InvalidOperationException)
                {
                    // already ended
                }
            }
        }
    }

    /// <summary>
    /// Cross-process messaging (core J18): this process and MessagingClient.exe, both connected through
    /// RessourceManager.Messaging to the host stand-in over IPC.
    /// </summary>
    public class MessagingTests : IClassFixture<MessagingFixture>
    {
        private readonly MessagingFixture _messaging;

        public MessagingTests(MessagingFixture messaging)
        {
            _messaging = messaging;
        }

        [Fact]
        public void EventsCreatedHereHoldTheSubscriptionsOfTheOtherProcess()
        {
            Assert.Equal("Tests/Notice - Sync", _messaging.Server.Event(MessagingFixture.AppKey, "Notice").ToString());
            Assert.Equal("Tests/NoticeAsync - ASync", _messaging.Server.Event(MessagingFixture.AppKey, "NoticeAsync").ToString());
            foreach (string strEvent in new[] { "Notice", "NoticeAsync", "Question" })
                Assert.True(RemotingServices.IsTransparentProxy(Assert.Single(_messaging.Server.Event(MessagingFixture.AppKey, strEvent).Abos)));
            // Answer gets a subscriber only inside TheOtherProcessAnswersARequest, and that
            // subscriber is signed off again before the test ends.
            Assert.Empty(_messaging.Server.Event(MessagingFixture.AppKey, "Answer").Abos);
        }

        [Fact]
        public void RaisingTheSyncEventReachesTheSubscriber()
        {
            Assert.True(_messaging.Server.RaiseEvent(MessagingFixture.AppKey, "Notice", "sync news"));
            // For each event it receives, the client writes one line: key/name, the event type,
            // and the info.
            Assert.Equal("Tests/Notice - Sync sync news", _messaging.NextClientLine());
        }

        [Fact]
        public void RaisingTheASyncEventReachesTheSubscriber()
        {
            Assert.True(_messaging.Server.RaiseEvent(MessagingFixture.AppKey, "NoticeAsync", "async news"));
            Assert.Equal("Tests/NoticeAsync - ASync async news", _messaging.NextClientLine());
        }

        [Fact]
        public void TheOtherProcessAnswersARequest()
        {
            BlockingCollection<object> answers = new BlockingCollection<object>();
            // The client answers Question by raising Answer, whose info arrives here and is
            // queued.
            Abo abo = new Abo((sender, e) => answers.Add(e.Infos));
            _messaging.Server.SignOn(MessagingFixture.AppKey, "Answer", abo);
            try
            {
                Assert.True(_messaging.Server.RaiseEvent(MessagingFixture.AppKey, "Question", "question 1"));
                object answer;
                Assert.True(answers.TryTake(out answer, 10000), "no answer");
                Assert.Equal("answer to question 1", answer);
            }
            finally
            {
                // Signing off in finally keeps Answer without subscribers, which
                // EventsCreatedHereHoldTheSubscriptionsOfTheOtherProcess asserts.
                _messaging.Server.SignOff(MessagingFixture.AppKey, "Answer", abo);
            }
        }

        [Fact]
        public void RaisingAnEventThatDoesNotExistFails()
        {
            // RaiseEvent reports an event it does not know by returning false, without throwing.
            Assert.False(_messaging.Server.RaiseEvent(MessagingFixture.AppKey, "Unknown", "lost"));

            // a create or destroy notice whose name the server does not hold as a default event
            MessagingServer server = new MessagingServer();
            // A local server instance is used here, not the remote one, and the create-notice name
            // it reads is renamed.
            string strCreateEvent = (string)MessagingFixture.CoreSettings["NameOfCreateEvent"];
            MessagingFixture.CoreSettings["NameOfCreateEvent"] = "Renamed";
            try
            {
                // Creating an event raises the create notice under the configured name, and no
                // event carries that name after the rename, so the call throws.
                Exception ex = Assert.Throws<Exception>(() => server.CreateSyncEvent(MessagingFixture.AppKey, "Late"));
                Assert.Equal("Tried to raise not existing event Renamed", ex.Message);
            }
            finally
            {
                MessagingFixture.CoreSettings["NameOfCreateEvent"] = strCreateEvent;
            }
        }

        [Fact]
        public void AClientEndsCleanlyWhenItsWorkIsDone()
        {
            // a host of its own, which holds none of the events the client subscribes to
            string strUrl = _messaging.Url.Replace("MessagingTest-", "MessagingTestOwn-");
            // The same URL scheme with a different port name, so clients of this host never see
            // the fixture's events.
            Process host = _messaging.Start("XRayOfficeMessagingHost.exe", strUrl);
            try
            {
                Assert.StartsWith("MessagingServer published", host.StandardOutput.ReadLine());
                // the core's finalizer unregisters the client's channel at the process' end, which
                // Mono may have disposed before
                for (int i = 0; i < 4; i++)
                {
                    Process client = _messaging.Start("MessagingClient.exe", strUrl);
                    Assert.Equal("subscribed", client.StandardOutput.ReadLine());
                    // Closing standard input tells the client to finish; each of the four runs
                    // must then exit within 30 s with code 0.
                    client.StandardInput.Close();
                    Assert.True(client.WaitForExit(30000));
                    Assert.Equal(0, client.ExitCode);
                }
            }
            finally
            {
                host.Kill();
            }
        }

        [Fact]
        public void WithoutTheHostMessagingFailsWithTheCodesError()
        {
            // No host listens on this port name, so asking for Messaging must fail.
            MessagingFixture.CoreSettings["MessagingServerUrl"] = _messaging.Url.Replace("MessagingTest-", "MessagingTestNone-");
            try
            {
                RemotingException ex = Assert.Throws<RemotingException>(() => RessourceManager.getInstance().Messaging);
                Assert.Equal("Cannot start messaging service.", ex.Message);
            }
            finally
            {
                // The URL is restored so that later tests reach the fixture's host again.
                MessagingFixture.CoreSettings["MessagingServerUrl"] = _messaging.Url;
            }
        }
    }
}

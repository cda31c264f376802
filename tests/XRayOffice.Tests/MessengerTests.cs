/*
 * Checks that the process-wide messenger delivers each message's sender and payload only to
 * handlers registered under that message's key, delivers null when no payload is given, and stops
 * delivering once the handler is unregistered.
 */
using System.Collections.Generic;
using XRayOffice.Messaging;
using Xunit;

namespace XRayOffice.Tests
{
    public class MessengerTests
    {
        [Fact]
        public void RegisteredHandlerGetsSenderAndPayloadUntilUnregistered()
        {
            Messenger messenger = Messenger.getInstance();
            object subscriber = new object();
            object sender = new object();
            List<object[]> received = new List<object[]>();
            // The key is unique to this test, since the messenger is shared across the whole
            // process.
            messenger.Register(subscriber, (s, infos) => received.Add(new[] { s, infos }), "TEST_MESSENGER_KEY");

            messenger.SendMessage(sender, "TEST_MESSENGER_KEY", 42);
            messenger.SendMessage(sender, "TEST_MESSENGER_OTHER_KEY", 7);
            messenger.SendMessage(sender, "TEST_MESSENGER_KEY");

            // Two of the three messages match the key, and the second one carries no payload.
            Assert.Equal(2, received.Count);
            Assert.Same(sender, received[0][0]);
            Assert.Equal(42, received[0][1]);
            Assert.Null(received[1][1]);

            messenger.Unregister(subscriber, "TEST_MESSENGER_KEY");
            messenger.SendMessage(sender, "TEST_MESSENGER_KEY", 1);
            Assert.Equal(2, received.Count);
        }
    }
}

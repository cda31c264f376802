/*
 * Checks how the message parser turns simulator datagrams into messenger messages. Parse registers
 * a recorder under the four message keys, runs the parser on one datagram, and unregisters the
 * recorder in finally, so every call starts clean and returns the messages in the order they were
 * sent. The Core collection keeps these tests from running in parallel with the other tests of
 * that collection.
 */
using System.Collections.Generic;
using XLabGUI;
using XRayOffice.Messaging;
using Xunit;

namespace XRayOffice.Tests
{
    /// <summary>
    /// MessageParser's rules for the simulator's datagrams: which prefix becomes which message,
    /// the texts it drops, and how PROGRESS's "act/total" is read.
    /// </summary>
    [Collection("Core")]
    public class ProjectionMessageTests
    {
        private static readonly string[] s_keys = { "Error_Message", "Warning_Message", "Message_Message", "Progress_Message" };

        /// <summary>The messages that parsing the datagram sends, as "key: text".</summary>
        private static List<string> Parse(string strDatagram)
        {
            List<string> sent = new List<string>();
            object recorder = new object();
            foreach (string strKey in s_keys)
            {
                // Each lambda captures its own copy of the key it records.
                string strThisKey = strKey;
                Messenger.getInstance().Register(recorder, new MessageAbo((s, o) => sent.Add(strThisKey + ": " + o)), strKey);
            }
            try
            {
                MessageParser.GetInstance().ParseString(strDatagram);
            }
            finally
            {
                // Unregistering with only the subscriber drops all four of its registrations at
                // once.
                Messenger.getInstance().Unregister(recorder);
            }
            return sent;
        }

        [Fact]
        public void EachPrefixBecomesItsMessageWithTheTextAfterTheColon()
        {
            Assert.Equal(new[] { "Error_Message: disk full" }, Parse("FATAL: disk full"));
            Assert.Equal(new[] { "Error_Message: cannot read the project" }, Parse("ERROR: cannot read the project"));
            // Without a colon, the whole text becomes the message.
            Assert.Equal(new[] { "Error_Message: ERROR without a colon" }, Parse("ERROR without a colon"));
            // Blanks around the text and the trailing newline are trimmed.
            Assert.Equal(new[] { "Warning_Message: shape left out" }, Parse("  WARNING:  shape left out \n"));
            // a message keeps its first line only
            Assert.Equal(new[] { "Message_Message: Simulation started" }, Parse("MESSAGE: Simulation started\nproject 7"));
            // progress is handed on untrimmed, with a newline
            Assert.Equal(new[] { "Progress_Message:  3/10\n" }, Parse("PROGRESS: 3/10"));
        }

        [Fact]
        public void ProjectInfoBlocksProgressMetersAndUnknownPrefixesAreDropped()
        {
            Assert.Empty(Parse("MESSAGE: ****** project info ******"));
            Assert.Empty(Parse("MESSAGE: 45 % done"));
            Assert.Empty(Parse("DEBUG: something"));
            Assert.Empty(Parse(""));
        }

        [Fact]
        public void DatagramWhoseHandlerFailsLeavesLaterRegistrationsWorking()
        {
            // as when Stop aborts the listener thread while it hands on a datagram
            object failing = new object();
            Messenger.getInstance().Register(failing, new MessageAbo((s, o) => { throw new System.InvalidOperationException("handler failed"); }), "Warning_Message");
            try
            {
                // The handler's exception comes back out of ParseString to the caller.
                Assert.Throws<System.InvalidOperationException>(() => MessageParser.GetInstance().ParseString("WARNING: hot"));
            }
            finally
            {
                Messenger.getInstance().Unregister(failing);
            }
            // Afterwards the parser still sends messages to registered handlers.
            Assert.Equal(new[] { "Message_Message: next" }, Parse("MESSAGE: next"));
        }

        [Fact]
        public void ProgressNumbersAreReadFromActSlashTotalAndWhatDoesNotParseIsZero()
        {
            int iAct, iFrom;
            // The numbers before and after the slash are read, blanks and newline aside: 12 and
            // 345.
            MessageParser.ParseNumber(" 12/345\n", out iAct, out iFrom);
            Assert.Equal(new[] { 12, 345 }, new[] { iAct, iFrom });
            // Without a slash, the total is 0.
            MessageParser.ParseNumber("5", out iAct, out iFrom);
            Assert.Equal(new[] { 5, 0 }, new[] { iAct, iFrom });
            MessageParser.ParseNumber("x/y", out iAct, out iFrom);
            Assert.Equal(new[] { 0, 0 }, new[] { iAct, iFrom });
            // only the first 11 characters count
            MessageParser.ParseNumber("123456/7654321", out iAct, out iFrom);
            // Six digits, the slash and four more digits make up the 11 characters that count, so
            // the total reads 7654.
            Assert.Equal(new[] { 123456, 7654 }, new[] { iAct, iFrom });
        }
    }
}

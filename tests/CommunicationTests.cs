/*
 * Tests the plug-in's retry wrapper and its message exchange against a scripted connection instead
 * of a live PIN pad. The connection returns its queued replies in order, counts Connect calls and
 * keeps the last request sent. The retry test throws a fresh exception on every attempt, so the
 * connect count equals the number of attempts made. The exchange tests put display, error or
 * unexpected messages ahead of a final reply and check where each one ends up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Enums;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Interfaces;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Models.Responses;
using Resto.Front.Api.PolcardECRPaymentPluginPL.Service.Project;
using Xunit;

namespace Resto.Front.Api.PolcardECRPaymentPluginPL.Tests
{
    /// <summary>
    /// The retry and message rules that every PIN pad job rests on.
    /// </summary>
    public class CommunicationTests : PluginTest
    {
        /// <summary>
        /// GetResponse dequeues, so an exchange that reads more messages than were scripted fails
        /// with the queue's InvalidOperationException. IsConnected always answers true, so nothing
        /// here tests reconnecting.
        /// </summary>
        private sealed class ScriptedConnection(params string[] messages) : IConnection
        {
            private readonly Queue<string> _messages = new Queue<string>(messages);
            public int Connects;
            public string Sent;

            public void Connect() => Connects++;
            public bool IsConnected() => true;
            public void SendRequest(string data) => Sent = data;
            public string GetResponse() => _messages.Dequeue();
            public void Disconnect() { }
        }

        [Theory]
        [InlineData(typeof(IOException), 3)]
        [InlineData(typeof(InvalidOperationException), 1)]
        public void Execute_retries_only_io_errors_three_times_then_gives_null(Type exceptionType, int tries)
        {
            var connection = new ScriptedConnection();
            var retry = new ExecuteWithRetry(new PluginContextWrapper(), connection);

            // The delegate throws on every call. An IOException is expected to cost three
            // connects, and any other exception only one; the result is null either way.
            var result = retry.Execute<PosHelloResponse>(() => throw (Exception)Activator.CreateInstance(exceptionType), Host);

            Assert.Null(result);
            Assert.Equal(tries, connection.Connects);
        }

        [Fact]
        public void Display_texts_reach_the_progress_bar_and_an_unknown_code_maps_to_error()
        {
            // The first two messages carry display texts (the second has an empty one) and the
            // third is the final reply, whose code 7 the test name calls unknown.
            var connection = new ScriptedConnection("|2820010|Insert card|", "|2820110|", "|2840000|7|");

            var response = new ManagerCommunication(new PluginContextWrapper(), connection)
                .SendRequest<PosHelloResponse>("|2841111|0|", Host);

            Assert.Equal("|2841111|0|", connection.Sent);
            // The empty display text still gives its own line. PluginTest sets Screen's NewLine to
            // "\n", so this literal matches on any platform.
            Assert.Contains("PROGRESS: Insert card\nPROGRESS: \n", Screen.ToString());
            Assert.Equal(DiagnosticsStatusType.Error, response.DiagnosticsStatus);
        }

        [Theory]
        [InlineData("|2830010|Card reader error|")]
        [InlineData("|2810000|0000|3|")]
        public void A_pos_error_or_an_unexpected_message_ends_the_call(string message)
        {
            // A valid final reply is queued behind the message under test, so an exception can
            // only come from that message and not from an empty queue.
            var connection = new ScriptedConnection(message, "|2840000|0|");
            var communication = new ManagerCommunication(new PluginContextWrapper(), connection);

            Assert.ThrowsAny<Exception>(() => communication.SendRequest<PosHelloResponse>("|2841111|0|", Host));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;
using UnityEngine;

namespace Belsavel.Tests
{
    /// <summary>
    /// The game server as the tests stand it in: it listens on 127.0.0.1:8888, where the client's
    /// settings (the Localhost environment with a custom address) send it, reads each request the
    /// client posts and sends back the ResponseMessage the test's answer makes of it.
    /// </summary>
    public sealed class GameServer : IDisposable
    {
        readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 8888);
        readonly Func<IAPIRequest, ResponseMessage> _answer;
        readonly List<IAPIRequest> _requests = new List<IAPIRequest>();

        /// <summary>
        /// Before any test runs: AppConfig reads its settings once, so they are saved and read here.
        /// </summary>
        [ModuleInitializer]
        internal static void PointTheClientHere()
        {
            new AppConfigFieldsMessage { environment = BuildEnvironment.Localhost, customConnectUrl = "127.0.0.1" }.SaveToPlayerPrefs();
            _ = AppConfig.Instance.ApiConnectUrl;
        }

        public GameServer(Func<IAPIRequest, ResponseMessage> answer)
        {
            _answer = answer;
            _listener.Start();
            Task.Run(Serve);
        }

        /// <summary>
        /// The requests received so far, as the server read them off the wire.
        /// </summary>
        public List<IAPIRequest> Requests
        {
            get { lock (_requests) return new List<IAPIRequest>(_requests); }
        }

        /// <summary>
        /// Runs the game frame by frame, in real time, until done holds (at most ten seconds).
        /// </summary>
        public static void RunFramesUntil(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.Elapsed < TimeSpan.FromSeconds(10))
            {
                EngineLoop.RunFrame(0.02f);
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// A success whose result is the given message.
        /// </summary>
        public static ResponseMessage Returning(ISerializableByteArray result)
        {
            var response = new ResponseMessage();
            response.callResult = new CallResultMessage();
            response.callResult.returnMessage = new SelfDescribingProtobufMessage(result);
            return response;
        }

        public void Dispose()
        {
            _listener.Stop();
        }

        async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await _listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                using (client)
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] body = ReadPost(stream);
                    var request = (IAPIRequest)Read(ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(body));
                    lock (_requests) _requests.Add(request);
                    byte[] reply = _answer(request).Serialize();
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: application/x-protobuf\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(reply, 0, reply.Length);
                }
            }
        }

        /// <summary>
        /// A message the client sent (a request, a change event), read as the server reads it: the
        /// game's serializer reads many of them only into a message it is given.
        /// </summary>
        internal static ProtobufMessage Read(SelfDescribingProtobufMessage sent)
        {
            Type type = typeof(ProtobufMessage).Assembly.GetType(sent.messageType);
            var message = (ProtobufMessage)Activator.CreateInstance(type);
            new GarnoLor().Deserialize(new System.IO.MemoryStream(sent.messageData), message, type);
            return message;
        }

        // The body of one HTTP POST; a client that waits for leave to send it gets it.
        static byte[] ReadPost(NetworkStream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                head.Append((char)stream.ReadByte());
            }
            int length = 0;
            foreach (string line in head.ToString().Split("\r\n"))
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                if (line.StartsWith("Expect: 100-continue", StringComparison.OrdinalIgnoreCase)) stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
            }
            var body = new byte[length];
            for (int read = 0; read < length; ) read += stream.Read(body, read, length - read);
            return body;
        }
    }
}

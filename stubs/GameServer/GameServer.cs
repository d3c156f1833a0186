// Stands in for the game server: a plain HTTP server (Kestrel) on 127.0.0.1, at the port AppConfig's Localhost
// environment puts in its ApiConnectUrl; with a custom address the client sends there as to a proxy, naming the
// environment's host, which Kestrel takes. A request is the body StormAPI posts, a SelfDescribingProtobufMessage
// holding the request message; the answer is a ResponseMessage; both are read and written through the game's own
// GarnoLor model.
// It adds no game rules. A login is answered with the game's content, the data file that is also the game's bootstrap
// resource (a serialized ResponseMessage), and with the user's change event version. The change events a request
// carries are kept per user (the login's asid) in the data folder, so the next login goes on from the version they
// reached. Any other request gets a plain success. One player at a time: a request belongs to the last login.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.GameServer
{
    public partial class GameServer : IDisposable
    {
        // The answers of the requests that read more than a plain success, a part of the game to a file
        // (GameServer.<Part>.cs): each fills the response of the requests it knows.
        partial void AnswerOrders(IAPIRequest request, ResponseMessage response);
        partial void AnswerTrade(IAPIRequest request, ResponseMessage response);
        partial void AnswerCurrency(IAPIRequest request, ResponseMessage response);
        partial void AnswerCore(IAPIRequest request, ResponseMessage response);
        // A GET is for a file of the content server (GameServer.Core.cs).
        private partial Task SendContentFile(HttpContext context);

        readonly int _port;
        readonly string _dataFolder;
        readonly ResponseMessage _content;
        readonly object _lock = new object();
        readonly List<IChangeEvent> _receivedChangeEvents = new List<IChangeEvent>();
        readonly List<IAPIRequest> _receivedRequests = new List<IAPIRequest>();
        WebApplication _app;
        string _user;

        public GameServer(int port, string contentPath, string dataFolder)
        {
            _port = port;
            _dataFolder = dataFolder;
            _content = ProtobufMessage.Deserialize<ResponseMessage>(File.ReadAllBytes(contentPath));
        }

        /// <summary>
        /// The change events received since the server started, in the order they came.
        /// </summary>
        public IChangeEvent[] ReceivedChangeEvents
        {
            get { lock (_lock) return _receivedChangeEvents.ToArray(); }
        }

        /// <summary>
        /// The requests received since the server started, in the order they came.
        /// </summary>
        public IAPIRequest[] ReceivedRequests
        {
            get { lock (_lock) return _receivedRequests.ToArray(); }
        }

        public void Start()
        {
            Directory.CreateDirectory(_dataFolder);
            WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.Listen(IPAddress.Loopback, _port));
            _app = builder.Build();
            _app.Run(Serve);
            _app.StartAsync().GetAwaiter().GetResult();
            Log("listening on http://127.0.0.1:" + _port);
        }

        public void Dispose()
        {
            if (_app == null)
            {
                return;
            }
            _app.StopAsync().GetAwaiter().GetResult();
            _app.DisposeAsync().AsTask().GetAwaiter().GetResult();
            _app = null;
            Log("stopped");
        }

        async Task Serve(HttpContext context)
        {
            if (HttpMethods.IsGet(context.Request.Method))
            {
                await SendContentFile(context);
                return;
            }
            var body = new MemoryStream();
            await context.Request.Body.CopyToAsync(body);
            byte[] answer;
            lock (_lock)
            {
                answer = Answer(body.ToArray()).Serialize();
            }
            context.Response.ContentType = "application/x-protobuf";
            await context.Response.Body.WriteAsync(answer, 0, answer.Length);
        }

        ResponseMessage Answer(byte[] body)
        {
            var holder = ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(body);
            var request = holder == null ? null : holder.GetContainedMessage() as IAPIRequest;
            if (request == null || request.RequestMessage == null)
            {
                return Error("Unreadable request");
            }
            _receivedRequests.Add(request);

            var login = request as LoginMessage;
            if (login != null)
            {
                _user = login.asid ?? string.Empty;
            }
            if (_user == null)
            {
                return Error("Not logged in");
            }

            uint version = StoreChangeEvents(request.RequestMessage.changeEvents);
            var response = new ResponseMessage();
            response.callResult = new CallResultMessage();
            var gameContext = new GameContextMessage();
            if (login != null)
            {
                gameContext = ProtobufMessage.Deserialize<GameContextMessage>(_content.gameContext);
                gameContext.ChangeEventVersion = version;
                response.gameContext = gameContext.Serialize();
                response.modelKeys = _content.modelKeys;
                response.modelValues = _content.modelValues;
            }
            else
            {
                gameContext.ChangeEventVersion = version;
                response.patchGameContext = gameContext.Serialize();
            }
            AnswerOrders(request, response);
            AnswerTrade(request, response);
            AnswerCurrency(request, response);
            AnswerCore(request, response);
            Log(string.Format("{0} of '{1}': {2} models, change event version {3}", request.RequestMessage.method, _user,
                response.modelKeys == null ? 0 : response.modelKeys.Length, version));
            return response;
        }

        /// <summary>
        /// Adds the events past the user's version to the user's file and gives the version they reach.
        /// </summary>
        uint StoreChangeEvents(SelfDescribingProtobufMessage[] changeEvents)
        {
            string path = ChangeEventsPath();
            List<SelfDescribingProtobufMessage> stored = StoredChangeEvents();
            uint version = stored.Count == 0
                ? ProtobufMessage.Deserialize<GameContextMessage>(_content.gameContext).ChangeEventVersion
                : ((IChangeEvent)stored[stored.Count - 1].GetContainedMessage()).ChangeEventMessage.version;

            if (changeEvents == null || changeEvents.Length == 0)
            {
                return version;
            }
            foreach (SelfDescribingProtobufMessage holder in changeEvents)
            {
                var changeEvent = holder.GetContainedMessage() as IChangeEvent;
                if (changeEvent == null)
                {
                    Log("unreadable change event " + holder.messageType);
                    continue;
                }
                _receivedChangeEvents.Add(changeEvent);
                Log(string.Format("change event {0} {1}", changeEvent.ChangeEventMessage.version, changeEvent.GetType().Name));
                if (changeEvent.ChangeEventMessage.version > version)
                {
                    stored.Add(holder);
                    version = changeEvent.ChangeEventMessage.version;
                }
            }
            var list = new ChangeEventMessageList();
            list.changeEvents = stored.ToArray();
            File.WriteAllBytes(path, list.Serialize());
            return version;
        }

        /// <summary>
        /// The change events kept for the user, in the order of their versions.
        /// </summary>
        List<SelfDescribingProtobufMessage> StoredChangeEvents()
        {
            var stored = new List<SelfDescribingProtobufMessage>();
            if (File.Exists(ChangeEventsPath()))
            {
                stored.AddRange(ProtobufMessage.Deserialize<ChangeEventMessageList>(File.ReadAllBytes(ChangeEventsPath())).changeEvents ?? new SelfDescribingProtobufMessage[0]);
            }
            return stored;
        }

        string ChangeEventsPath()
        {
            return Path.Combine(_dataFolder, Uri.EscapeDataString(_user) + ".changeEvents.pb");
        }

        static ResponseMessage Error(string message)
        {
            Log(message);
            var response = new ResponseMessage();
            response.callResult = new CallResultMessage();
            response.callResult.errorMessage = new ErrorMessage();
            response.callResult.errorMessage.message = message;
            return response;
        }

        static void Log(string text)
        {
            Console.WriteLine("GameServer: " + text);
        }
    }
}

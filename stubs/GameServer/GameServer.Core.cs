// The server stand-in's answers to the start's own requests. A change event naming a quest the content
// does not hold (the debug tools' sync with the server sends one) cannot be applied: the answer is a sync error, a data
// error with the user's data as the server keeps it (the content at the version the user's events reached), which
// clears the client's. A reset of the user drops the change events kept for the user. A request the game's model
// reads only into a message already made (the level leaderboard's) is read into a new one of its type.
// It is the content server too: a GET is answered with the file of that path under the Content folder beside the
// program (the server's asset manifests for the content version and the content packages' bundles), or 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Belsavel.Core;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;

namespace Belsavel.GameServer
{
    public partial class GameServer
    {
        readonly List<string> _sentFiles = new List<string>();

        /// <summary>
        /// The paths of the content server's files sent since the server started, in the order they went.
        /// </summary>
        public string[] SentFiles
        {
            get { lock (_lock) return _sentFiles.ToArray(); }
        }

        private partial async Task SendContentFile(HttpContext context)
        {
            string path = context.Request.Path.Value.TrimStart('/');
            string file = Path.Combine(AppContext.BaseDirectory, "Content", path);
            if (!File.Exists(file))
            {
                Log("no file " + path);
                context.Response.StatusCode = StatusCodes.Status404NotFound;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            lock (_lock)
            {
                _sentFiles.Add(path);
            }
            Log("sent " + path);
            await context.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        partial void AnswerCore(IAPIRequest request, ResponseMessage response)
        {
            if (request is ResetUserMessage)
            {
                File.Delete(Path.Combine(_dataFolder, Uri.EscapeDataString(_user) + ".changeEvents.pb"));
                Log("reset of '" + _user + "'");
                return;
            }
            SelfDescribingProtobufMessage[] changeEvents = request.RequestMessage.changeEvents ?? new SelfDescribingProtobufMessage[0];
            if (response.patchGameContext == null || !changeEvents.Any(holder => NamesNoQuest(holder.GetContainedMessage())))
            {
                return;
            }
            response.callResult.errorMessage = new ErrorMessage("Change event out of sync", 409);
            response.callResult.errorMessage.errorType = ErrorMessage.ErrorType.DATA;
            response.callResult.clearLocalData = true;
            response.gameContext = response.patchGameContext;
            response.patchGameContext = null;
            response.modelKeys = _content.modelKeys;
            response.modelValues = _content.modelValues;
            Log("sync error of '" + _user + "'");
        }

        bool NamesNoQuest(object changeEvent)
        {
            var skip = changeEvent as SkipQuestTaskChangeEventMessage;
            if (skip == null)
            {
                return false;
            }
            int i = Array.IndexOf(_content.modelKeys, "Quests");
            var quests = (QuestDictionaryMessage)ProtobufMessage.Deserialize<SelfDescribingProtobufMessage>(_content.modelValues[i]).GetContainedMessage();
            return !quests.data.ContainsKey(skip.questId);
        }
    }
}

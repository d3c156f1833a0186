using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.Initialization;
using Belsavel.Core.Protobuf;

namespace Belsavel.Core
{
    /// <summary>
    /// The client of the game server. A request goes out as a SelfDescribingProtobufMessage in the
    /// body of a POST to AppConfig's ApiConnectUrl, and the server answers with a ResponseMessage.
    /// An answer without an error message is a success; any other answer, or none, is an error.
    /// Blocking calls go out one at a time, in the order they were asked for, and are the only
    /// ones that carry the queued change events.
    /// </summary>
    public class StormAPI : Singleton<StormAPI>
    {
        public delegate void APIRequestCallback(IAPIRequest request, ResponseMessage response);

        /// <summary>
        /// Raised for every answer, before the request's own observer hears of it.
        /// </summary>
        public static event APIRequestCallback OnAPIRequestSuccess = delegate {};
        public static event APIRequestCallback OnAPIRequestError = delegate {};
        /// <summary>
        /// Raised after OnAPIRequestError when the server says the client's data is out of step.
        /// </summary>
        public static event APIRequestCallback OnSyncError = delegate {};

        public APIRequestType requestType = APIRequestType.HttpWebRequest;
        /// <summary>
        /// In seconds.
        /// </summary>
        public int connectionTimeout = 20;
        public int streamTimeout = 20;

        /// <summary>
        /// Stamped on every request; a reply whose result is a SessionMessage gives a new one.
        /// </summary>
        public string sessionToken;

        private Queue<PendingRequest> _blockingRequests = new Queue<PendingRequest>();

        private class PendingRequest
        {
            public IAPIRequest request;
            public IAPIRequestObserver observer;
            public bool synchronous;
            public bool updateTimeSkew;
        }

        public bool isBlockingCallInProgress { get; private set; }

        /// <summary>
        /// Drops requests left from before, so a restarted game begins with none in flight.
        /// </summary>
        public void Init()
        {
            StopAllCoroutines();
            _blockingRequests.Clear();
            isBlockingCallInProgress = false;
            CrashReporterController.Instance.LeaveBreadcrumb("StormAPI#Init " + AppConfig.Instance.ApiConnectUrl);
        }

        public void PerformRequest<T>(T request, IAPIRequestObserver observer = null) where T : IAPIRequest
        {
            Enqueue(request, observer, false, true);
        }

        public void PerformRequest<T>(IAPIRequestObserver observer = null) where T : IAPIRequest, new()
        {
            Enqueue(new T(), observer, false, true);
        }

        /// <summary>
        /// A synchronous request holds the calling thread until the answer is in. With
        /// updateTimeSkew the client's clock goes with the request, so the server can work out
        /// how far the two clocks are apart.
        /// </summary>
        public void PerformRequest<T>(bool synchronous, bool updateTimeSkew = true) where T : IAPIRequest, new()
        {
            Enqueue(new T(), null, synchronous, updateTimeSkew);
        }

        private void Enqueue(IAPIRequest request, IAPIRequestObserver observer, bool synchronous, bool updateTimeSkew)
        {
            var pending = new PendingRequest();
            pending.request = request;
            pending.observer = observer;
            pending.synchronous = synchronous;
            pending.updateTimeSkew = updateTimeSkew;

            if (request.RequestMessage == null)
            {
                request.RequestMessage = new RequestMessage();
            }

            if (!request.RequestMessage.IsBlockingCall)
            {
                Send(pending);
                return;
            }

            _blockingRequests.Enqueue(pending);
            if (!isBlockingCallInProgress)
            {
                SendNextBlockingRequest();
            }
        }

        private void SendNextBlockingRequest()
        {
            if (_blockingRequests.Count == 0)
            {
                isBlockingCallInProgress = false;
                return;
            }
            isBlockingCallInProgress = true;
            Send(_blockingRequests.Dequeue());
        }

        /// <summary>
        /// The header is filled in and the change events attached only now, just before the
        /// request goes, so a queued request takes the events queued while it waited.
        /// </summary>
        private void Send(PendingRequest pending)
        {
            IAPIRequest request = pending.request;
            RequestMessage requestMessage = request.RequestMessage;
            requestMessage.Initialize();
            requestMessage.method = MethodName(request);
            if (pending.updateTimeSkew)
            {
                requestMessage.ct = TimeUtils.UnixTime.ToString();
            }

            if (ChangeEventController.IsInstantiated())
            {
                ChangeEventController.Instance.PiggybackChangeEventsOntoRequestMessage(request);
            }

            CrashReporterController.Instance.LeaveBreadcrumb("StormAPI#Send " + requestMessage.method);
            byte[] body = new SelfDescribingProtobufMessage(request).Serialize();

            if (pending.synchronous)
            {
                var httpRequest = new HttpSynchronousRequest(ApiConnectUrl, Host, body, Headers(), connectionTimeout, streamTimeout);
                httpRequest.Start();
                HandleResponse(pending, httpRequest);
            }
            else
            {
                StartCoroutine(SendAsynchronously(pending, body));
            }
        }

        private IEnumerator SendAsynchronously(PendingRequest pending, byte[] body)
        {
            IHttpRequest httpRequest;
            if (requestType == APIRequestType.UnityWWW)
            {
                httpRequest = new HttpUnityRequest(ApiConnectUrl, body, Headers(), connectionTimeout);
            }
            else
            {
                httpRequest = new HttpAsynchronousRequest(ApiConnectUrl, Host, body, Headers(), connectionTimeout, streamTimeout);
            }
            httpRequest.Start();
            yield return httpRequest;
            HandleResponse(pending, httpRequest);
        }

        private void HandleResponse(PendingRequest pending, IHttpRequest httpRequest)
        {
            ResponseMessage response = ReadResponse(httpRequest);
            httpRequest.Dispose();

            bool wasBlocking = pending.request.RequestMessage.IsBlockingCall;
            try
            {
                Deliver(pending, response);
            }
            finally
            {
                if (wasBlocking)
                {
                    SendNextBlockingRequest();
                }
            }
        }

        private void Deliver(PendingRequest pending, ResponseMessage response)
        {
            IAPIRequest request = pending.request;
            ErrorMessage error = response.ErrorMessage;
            if (error == null)
            {
                TakeSessionToken(response);
                OnAPIRequestSuccess(request, response);
                if (pending.observer != null)
                {
                    pending.observer.OnAPIRequestSuccess(request, response);
                }
                return;
            }

            CrashReporterController.Instance.LeaveBreadcrumb(string.Format("StormAPI#Error {0} {1}: {2}", request.RequestMessage.method, error.code, error.message));
            OnAPIRequestError(request, response);
            if (error.errorType == ErrorMessage.ErrorType.DATA)
            {
                OnSyncError(request, response);
            }
            if (pending.observer != null)
            {
                pending.observer.OnAPIRequestError(request, response);
            }
        }

        private void TakeSessionToken(ResponseMessage response)
        {
            if (response.callResult.returnMessage == null)
            {
                return;
            }
            var session = response.callResult.returnMessage.GetContainedMessage() as SessionMessage;
            if (session != null)
            {
                sessionToken = session.token;
            }
        }

        /// <summary>
        /// No answer, or one that does not read as a ResponseMessage, is a connection error.
        /// </summary>
        private static ResponseMessage ReadResponse(IHttpRequest httpRequest)
        {
            if (httpRequest.HasError || !httpRequest.HasData())
            {
                string reason = httpRequest.HasError ? httpRequest.ErrorMessage : "No response";
                return MakeConnectionErrorResponse(reason, httpRequest.StatusCode);
            }

            var response = new ResponseMessage();
            try
            {
                response.Deserialize(httpRequest);
            }
            catch (Exception e)
            {
                return MakeConnectionErrorResponse("Unreadable response: " + e.Message, httpRequest.StatusCode);
            }
            if (response.callResult == null)
            {
                return MakeConnectionErrorResponse("Response without a call result", httpRequest.StatusCode);
            }
            return response;
        }

        /// <summary>
        /// An answer the client makes itself when the server's is missing: an error with the
        /// transport's reason and status code.
        /// </summary>
        private static ResponseMessage MakeConnectionErrorResponse(string reason, int code)
        {
            var response = new ResponseMessage();
            response.callResult = new CallResultMessage();
            response.callResult.errorMessage = new ErrorMessage(reason, code);
            response.IsConnectionError = true;
            return response;
        }

        /// <summary>
        /// The request's type name without its "Message" ending, e.g. "ApplyChanges".
        /// </summary>
        private static string MethodName(IAPIRequest request)
        {
            string name = request.GetType().Name;
            const string kMessageSuffix = "Message";
            if (name.EndsWith(kMessageSuffix))
            {
                name = name.Substring(0, name.Length - kMessageSuffix.Length);
            }
            return name;
        }

        private static string ApiConnectUrl
        {
            get { return AppConfig.Instance.ApiConnectUrl; }
        }

        /// <summary>
        /// With a custom IP the request is sent to that address and names the environment's host,
        /// so one server can answer for several hosts.
        /// </summary>
        private static string Host
        {
            get
            {
                if (AppConfig.Instance.IsUsingCustomIP())
                {
                    return AppConfig.Instance.Host;
                }
                return new Uri(ApiConnectUrl).Host;
            }
        }

        private static Dictionary<string, string> Headers()
        {
            var headers = new Dictionary<string, string>();
            headers["Content-Type"] = "application/x-protobuf";
            headers["Accept"] = "application/x-protobuf";
            return headers;
        }
    }
}

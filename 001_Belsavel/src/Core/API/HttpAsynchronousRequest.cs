/*
 * Runs one HTTP POST without blocking, as a chain of Begin/End calls on HttpWebRequest and its
 * streams. Each completed operation calls back into IAsyncResultCallback, which advances
 * CurrentState and dispatches to the next step: write the body, request the response, then read
 * the response in chunks into the shared HttpRequestState.ByteStream. Each pending operation gets
 * a thread-pool wait that aborts the request or closes the stream if it does not finish within the
 * configured timeout. Errors and the final read set IsCompleted, which is what keepWaiting reports
 * to a Unity coroutine that yields on this object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

namespace Belsavel.Core.API
{
    public class HttpAsynchronousRequest : CustomYieldInstruction, IHttpRequest
    {
        /// <summary>
        /// The state moves one step per completed operation. Transition has no case for
        /// RESPONSE_READING, so the state stays there for every later read callback.
        /// </summary>
        private enum HttpAsynchronousRequestState { UNSTARTED, STARTED, REQUEST_STREAM_CREATED, REQUEST_WRITTEN, RESPONSE_STREAM_CREATED, RESPONSE_READING };       

        private HttpRequestState _requestState;
        /// <summary>
        /// This one delegate is passed to every Begin call, so all completions come back through
        /// IAsyncResultCallback.
        /// </summary>
        private AsyncCallback callback;
        
        private HttpAsynchronousRequestState CurrentState { get; set; }
        
        public MemoryStream ByteStream { get { return _requestState.ByteStream; } }
        /// <summary>
        /// Bytes is always null here; the response is only available through ByteStream.
        /// </summary>
        public byte[] Bytes { get { return null; } }
        /// <summary>
        /// The status code starts as OK in HttpRequestState and is changed here only from a
        /// WebException's response, so a successful exchange reports 200.
        /// </summary>
        public int StatusCode { get { return (int)_requestState.StatusCode; } }
        public string ErrorMessage { get { return _requestState.ExceptionStatus.ToString(); } }
        public bool HasError { get { return _requestState.HasError(); } }
        /// <summary>
        /// Progress is only ever 0 or 1; partial reads are not reflected.
        /// </summary>
        public float Progress { get { return (_requestState.IsCompleted) ? 1f : 0f; } }

        /// <summary>
        /// Unity checks this each frame while a coroutine yields on the request. IsCompleted is set
        /// from thread-pool callbacks by the last read or by an error handler.
        /// </summary>
        public override bool keepWaiting { get { return !_requestState.IsCompleted; } }
        
        public HttpAsynchronousRequest(string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout)
        {
            _requestState = new HttpRequestState(url, host, data, headers, connectionTimeout, streamTimeout);
        }
        
        /// <summary>
        /// Watches a request-level operation (getting the request stream or the response) with
        /// ConnectionTimeout; on timeout the request is aborted.
        /// </summary>
        private void StartAsyncHttpResult(IAsyncResult asyncResult)
        {
            AsyncResultStateRequest state = new AsyncResultStateRequest();
            state.request = _requestState.Request;
            StartAsyncResultWithTimeout(asyncResult, _requestState.ConnectionTimeout, TimeoutCallback, state);
        }
        
        /// <summary>
        /// Watches a stream read or write with StreamTimeout; on timeout the stream is closed.
        /// </summary>
        private void StartAsyncStreamResult(IAsyncResult asyncResult, Stream stream)
        {
            AsyncResultStateStream state = new AsyncResultStateStream();
            state.stream = stream;       
            
            StartAsyncResultWithTimeout(asyncResult, _requestState.StreamTimeout, TimeoutCallback, state);
        }
        
        private void StartAsyncResultWithTimeout(IAsyncResult asyncResult, int timeout, WaitOrTimerCallback callback, IAsyncResultState state)
        {
            // executeOnlyOnce is true, so the wait fires once, either when the operation signals
            // or after the timeout in milliseconds (for example 10 seconds becomes 10000). The
            // handle is kept on the state so TimeoutCallback can unregister it.
            state.Handle = ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, callback.Invoke, state, timeout, true);        
        }

        /// <summary>
        /// After Transition the state is STARTED, so the first callback moves it to
        /// REQUEST_STREAM_CREATED. If the URL failed to parse, Request is null and nothing is sent.
        /// </summary>
        public void Start()
        {
            callback = new AsyncCallback(IAsyncResultCallback);
            Transition();
            
            if(_requestState.Request != null)
            {
                IAsyncResult asyncResult = _requestState.Request.BeginGetRequestStream(callback, _requestState.Request); 
                StartAsyncHttpResult(asyncResult);      
            }
        }

        private void WriteRequestStream(IAsyncResult asynchronousResult)
        {
            try
            {
                Stream postStream = _requestState.Request.EndGetRequestStream(asynchronousResult);

                // Write post data to the request stream
                IAsyncResult writeResult = postStream.BeginWrite(_requestState.RequestData, 0, _requestState.RequestData.Length, callback, postStream);

                // CreateResponseStream relies on AsyncState being this stream so that it can end
                // the write and close it.
                StartAsyncStreamResult(writeResult, postStream);               
            }
            catch (WebException webException)
            {
                _requestState.HandleWebException(webException);
            }
        }

        private void CreateResponseStream(IAsyncResult asyncResult)
        {
            // The stream comes back as the AsyncState given to BeginWrite.
            Stream postStream = asyncResult.AsyncState as Stream;

            try
            {
                // need to explicitly call EndWrite to complete the async operation
                // even if there isn't any subsequent operation to perform!
                postStream.EndWrite(asyncResult);
                
                IAsyncResult getResponseResult = _requestState.Request.BeginGetResponse(callback, _requestState.Request);

                StartAsyncHttpResult(getResponseResult);                                          
            }
            catch (IOException ioException)
            {
                // A failure while finishing the write is reported as SendFailure. The finally
                // block closes the request stream whether or not the response was started.
                _requestState.HandleIOException(ioException, true);
            }
            finally
            {
                postStream.Close();
            }
        }

        private void StartRead(IAsyncResult asyncResult)
        {
            HttpWebRequest responseRequest = _requestState.Request;
            
            try
            {
                // Status codes the framework treats as errors, and a request aborted by a timeout,
                // come out of EndGetResponse as a WebException. HandleWebException records the
                // status and marks the request complete.
                HttpWebResponse responseResult = responseRequest.EndGetResponse(asyncResult) as HttpWebResponse;
                HttpReadState state = new HttpReadState(responseResult.GetResponseStream());
                
                StartAsyncRead(state);
            }
            catch (WebException webException)
            {
                _requestState.HandleWebException(webException);
            }
        }

        private void ReadResponseStream(IAsyncResult asyncResult)
        {
            HttpReadState state = asyncResult.AsyncState as HttpReadState;

            try
            {
                int read = state.stream.EndRead(asyncResult);
                    
                // ResponseBuffer is reused for every read, so each chunk must be copied into
                // ByteStream before the next BeginRead. The final read of 0 bytes adds nothing.
                _requestState.ByteStream.Write(_requestState.ResponseBuffer, 0, read);
                
                // EndRead returns 0 at the end of the stream. A 20000-byte body with the 8192-byte
                // buffer reads 8192, 8192, 3616 and then 0, so the last pass falls through to
                // completion.
                if (read > 0)
                {
                    StartAsyncRead(state);
                    return;
                }
            
                state.Cleanup();
                _requestState.IsCompleted = true;
            }
            catch (IOException ioException)
            {
                _requestState.HandleIOException(ioException, false);
                state.Cleanup();
            }
            catch (Exception exception)
            {
                _requestState.HandleIOException(new IOException(exception.Message, exception), false);
                state.Cleanup();
            }
        }
        
        private void StartAsyncRead(HttpReadState state)
        {
            IAsyncResult readResult = state.stream.BeginRead(_requestState.ResponseBuffer, 0, _requestState.ResponseBuffer.Length, callback, state); 
            StartAsyncStreamResult(readResult, state.stream);
        }

        /// <summary>
        /// This runs on thread-pool threads. The state machine depends on only one operation being
        /// outstanding at a time, which the chain ensures by starting the next step only from the
        /// previous callback.
        /// </summary>
        private void IAsyncResultCallback(IAsyncResult result)
        {             
            Transition();
        
            switch (CurrentState)
            {
                case HttpAsynchronousRequestState.REQUEST_STREAM_CREATED:
                    WriteRequestStream(result);
                    break;

                case HttpAsynchronousRequestState.REQUEST_WRITTEN:
                    CreateResponseStream(result);
                    break;

                case HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED:
                    StartRead(result);
                    break;

                case HttpAsynchronousRequestState.RESPONSE_READING:
                    ReadResponseStream(result);
                    break;
            }
        }
        
        private void Transition()
        {
            switch (CurrentState)
            {
                case HttpAsynchronousRequestState.UNSTARTED:
                    CurrentState = HttpAsynchronousRequestState.STARTED;
                    break;
                case HttpAsynchronousRequestState.STARTED:
                    CurrentState = HttpAsynchronousRequestState.REQUEST_STREAM_CREATED;
                    break;
                case HttpAsynchronousRequestState.REQUEST_STREAM_CREATED:
                    CurrentState = HttpAsynchronousRequestState.REQUEST_WRITTEN;
                    break;
                case HttpAsynchronousRequestState.REQUEST_WRITTEN:
                    CurrentState = HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED;
                    break;
                case HttpAsynchronousRequestState.RESPONSE_STREAM_CREATED:
                    CurrentState = HttpAsynchronousRequestState.RESPONSE_READING;
                    break;
            }            
        }     
        
        private void TimeoutCallback(object state, bool timedOut)
        {
            // Abort the request if the timer fires.
            IAsyncResultState timeoutState = state as IAsyncResultState;
            
            if (timeoutState == null)
            {
                return;
            }
                
            if (timedOut)
            {             
                // The wait timed out: aborting the request makes its pending End call fail, and
                // that failure is handled by the matching step.
                timeoutState.Dispose();
            }
            else
            {
                // The operation finished in time, so the registered wait is released.
                UnregisterWaitHandle(timeoutState.Handle);
            }
        }
        
        private void UnregisterWaitHandle(RegisteredWaitHandle registeredWaitHandle)
        {
            if (registeredWaitHandle != null)
            {
                registeredWaitHandle.Unregister(null);
            }
        }

        /// <summary>
        /// Only ByteStream is closed here, so the response must be read out before Dispose is
        /// called.
        /// </summary>
        public void Dispose()
        {
            _requestState.ByteStream.Close();
        }
        
        /// <summary>
        /// Pairs a registered timeout wait with the resource to cancel when it fires.
        /// </summary>
        private interface IAsyncResultState : IDisposable
        {
            RegisteredWaitHandle Handle { get; set; }
        }
        
        private class AsyncResultStateRequest : IAsyncResultState
        {
            public RegisteredWaitHandle Handle { get; set; }
            public HttpWebRequest request;
            
            public void Dispose()
            {
                if (request != null)
                {
                    request.Abort();
                }
            }
        }

        private class AsyncResultStateStream : IAsyncResultState
        {
            public RegisteredWaitHandle Handle { get; set; }
            public Stream stream;
            
            public void Dispose()
            {
                if (stream != null)
                {
                    stream.Close();                
                }
            }
        }
        
        /// <summary>
        /// Carries the response stream as the AsyncState through the chain of reads. Cleanup closes
        /// the stream once reading ends or fails.
        /// </summary>
        private class HttpReadState
        {
            public Stream stream;
            public HttpReadState(Stream stream_)
            {
                stream = stream_;
            }

            public void Cleanup()
            {
                stream.Close();            
            }
        }
    }
}

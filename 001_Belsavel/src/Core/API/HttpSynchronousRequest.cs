/*
 * Sends the POST described by HttpRequestState in a single blocking call to Start, on whatever
 * thread calls it, and copies the response into ByteStream. Its results are exposed the same way
 * as HttpAsynchronousRequest. Because Start sets IsCompleted before it returns, a coroutine that
 * yields on this object after Start resumes at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;

namespace Belsavel.Core.API
{
    public class HttpSynchronousRequest : CustomYieldInstruction, IHttpRequest
    {
        private HttpRequestState _requestState;
        
        public MemoryStream ByteStream { get { return _requestState.ByteStream; } }
        public byte[] Bytes { get { return null; } }
        public int StatusCode { get { return (int)_requestState.StatusCode; } }
        public string ErrorMessage { get { return _requestState.ExceptionStatus.ToString(); } }
        public bool HasError { get { return _requestState.HasError(); } }
        public float Progress { get { return (_requestState.IsCompleted) ? 1f : 0f; } }
        
        public override bool keepWaiting { get { return !_requestState.IsCompleted; } }
        
        public HttpSynchronousRequest(string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout)
        {
            _requestState = new HttpRequestState(url, host, data, headers, connectionTimeout, streamTimeout);
        }
        
        public void Start()
        {
            try
            {
                // A value of 0 leaves HttpWebRequest's default. Timeout covers getting the request
                // stream and the response; ReadWriteTimeout covers each stream read and write.
                if (_requestState.ConnectionTimeout != 0)
                {
                    _requestState.Request.Timeout = _requestState.ConnectionTimeout;
                }
                
                if (_requestState.StreamTimeout != 0)
                {
                    _requestState.Request.ReadWriteTimeout = _requestState.StreamTimeout;
                }
                
                // Disposing the request stream finishes sending the body before GetResponse is
                // called.
                using (Stream requestStream = _requestState.Request.GetRequestStream())
                {
                    requestStream.Write(_requestState.RequestData, 0, _requestState.RequestData.Length);
                }
        
                using (HttpWebResponse response = _requestState.Request.GetResponse() as HttpWebResponse)
                {
                    using (Stream responseStream = response.GetResponseStream())
                    {
                        int read = 0;
                        
                        // Reads chunks of up to 8192 bytes until Read returns 0. The last,
                        // zero-length write adds nothing.
                        do
                        {
                            read = responseStream.Read(_requestState.ResponseBuffer, 0, _requestState.ResponseBuffer.Length);
                            _requestState.ByteStream.Write(_requestState.ResponseBuffer, 0, read);
                        }
                        while(read > 0);
                    }
                    
                    // On success the real status code from the response is recorded.
                    _requestState.ExceptionStatus = WebExceptionStatus.Success;
                    _requestState.StatusCode = response.StatusCode;
                }
            }
            catch (WebException webException)
            {
                _requestState.HandleWebException(webException);
            }
            catch (IOException ioException)
            {
                // Every IOException here, including one raised while reading the response, is
                // recorded as SendFailure.
                _requestState.HandleIOException(ioException, true);
            }
            finally
            {
                // IsCompleted is set even if some other exception escapes, so a waiting coroutine
                // still ends.
                _requestState.IsCompleted = true;
            }
        }
        
        /// <summary>
        /// Closes ByteStream, so read the response before disposing.
        /// </summary>
        public void Dispose()
        {
            _requestState.ByteStream.Close();
        }
    }
}

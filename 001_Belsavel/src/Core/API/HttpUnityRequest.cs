/*
 * Runs a request through Unity's WWW, driven as a coroutine enumerator. Each MoveNext records
 * progress and ends the coroutine once the download finishes or the timeout passes. When it ends,
 * Dispose copies the bytes and error out of WWW before releasing it, so the properties keep
 * answering from those cached fields afterwards. The response is available only through Bytes;
 * ByteStream is null and StatusCode is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Belsavel.Core.API
{
    public class HttpUnityRequest : IEnumerator, IHttpRequest
    {
        private string _errorMessage = string.Empty;
        private byte[] _bytes = new byte[0];

        private WWW _request;
        private long _startTime;
        private bool _isDisposed;

        private string _url;
        private byte[] _postData;
        private Dictionary<string, string> _headers;
        private int _timeout;
        private float _progress;

        /// <summary>
        /// Null arguments become an empty body, empty headers and a timeout of 20, measured in the
        /// units of TimeUtils.Now.
        /// </summary>
        public HttpUnityRequest(string url, byte[] postData = null, Dictionary<string, string> headers = null, int? timeout = null)
        {
            _url = url;
            _postData = postData == null ? new byte[0] : postData;
            _headers = headers == null ? new Dictionary<string, string>() : headers;
            _timeout = timeout == null ? 20 : timeout.Value;
        }

        /// <summary>
        /// Before Start, the properties return an empty string, an empty array or 0.
        /// </summary>
        public string ErrorMessage { get { if(_request == null) { return string.Empty; } return !_isDisposed ? _request.error : _errorMessage; } }
        public byte[] Bytes { get { if(_request == null) { return new byte[0]; } return !_isDisposed ? _request.bytes : _bytes; } }
        public MemoryStream ByteStream { get { return null; } }
        public int StatusCode { get { return 0; } }
        public bool HasError { get { return !string.IsNullOrEmpty(this.ErrorMessage); } }
        public float Progress { get { if(_request == null) { return 0f; } return !_isDisposed ? _request.progress : _progress; } }

        public void Start()
        {
            _request = new WWW(_url, _postData, _headers);
            _startTime = TimeUtils.Now;
        }

        /// <summary>
        /// Start must be called first, because _request is used without a null check. Returning
        /// true resumes the coroutine on the next frame; false ends it.
        /// </summary>
        public bool MoveNext()
        {
            UpdateProgress();

            // With a timeout of 20 and a start time of 100, the request stops at Now 121 (21 > 20)
            // but continues at 120.
            if(TimeUtils.Now - _startTime > _timeout)
            {
                Dispose();
                return false;
            }

            if(_request.isDone)
            {
                Dispose();
                return false;
            }

            return !_isDisposed;
        }

        public void Reset() { }

        public object Current { get { return null; } }

        public void Dispose()
        {
            // Repeated calls do nothing after the first.
            if(_isDisposed)
            {
                return;
            }
            
            // Bytes are kept only for a finished download; after a timeout Bytes stays empty.
            if(_request.isDone)
            {
                _bytes = _request.bytes;
            }
            
            _errorMessage = _request.error;

            _request.Dispose();
            _isDisposed = true;
        }

        private void UpdateProgress()
        {
            if(_isDisposed)
            {
                return;
            }
            
            _progress = _request.progress;
        }
    }
}

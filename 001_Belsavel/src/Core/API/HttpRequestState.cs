/*
 * Builds the HttpWebRequest for one POST and holds everything the synchronous and asynchronous
 * senders share: the body, timeouts converted to milliseconds, a reusable read buffer, the
 * MemoryStream that collects the response, and the outcome fields. Those fields are set either by
 * the sender's success path or by the two exception handlers, and each handler also sets
 * IsCompleted.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core.API
{
    public class HttpRequestState
    {
        public HttpRequestState(string url, string host, byte[] data, Dictionary<string, string> headers, int connectionTimeout, int streamTimeout)
        {
            // If the URL does not parse, the constructor returns at once and leaves Request, the
            // buffers and ByteStream null and both timeouts at 0.
            System.Uri uri = null;
            
            try
            {
                uri = new System.Uri(url);
            }
            catch(System.UriFormatException)
            {
                return;
            }
            
            // When host differs from the URL's host, the request is addressed to host with the
            // URL's scheme, port, path and query, and sent through a proxy at the URL's own
            // scheme, host and port. For example, a URL on host A port 8080 with host B targets
            // B:8080 by way of a proxy at A:8080.
            if(!uri.Host.Equals(host))
            {
                System.UriBuilder builder = new System.UriBuilder(uri.Scheme, host, uri.Port, uri.AbsolutePath);

                Request = WebRequest.Create(builder.Uri + uri.Query) as HttpWebRequest;
                Request.Proxy = new WebProxy(new System.UriBuilder(uri.Scheme, uri.Host, uri.Port).Uri);
            }
            else
            {
                Request = WebRequest.Create(url) as HttpWebRequest;
                // When the hosts match, Proxy is set to null so that no proxy is used.
                Request.Proxy = null;
            }
            
            Request.Method = "POST";
            
            // headers must not be null. Accept and Content-Type go through their properties
            // because HttpWebRequest does not accept them in its Headers collection.
            foreach(KeyValuePair<string, string> pair in headers)
            {
                if(pair.Key.Equals("Accept"))
                {
                    Request.Accept = pair.Value;
                }
                else if(pair.Key.Equals("Content-Type"))
                {
                    Request.ContentType = pair.Value;
                }
                else
                {
                    Request.Headers[pair.Key] = pair.Value;
                }
            }
            
            // The timeouts arrive in seconds: 15 becomes 15000 ms, and 0 stays 0.
            ConnectionTimeout = connectionTimeout * 1000;
            StreamTimeout = streamTimeout * 1000;
            
            RequestData = data;
            ResponseBuffer = new byte[BUFFER_SIZE];
            // These start as success and OK, so if they are unchanged no failure was recorded.
            ExceptionStatus = WebExceptionStatus.Success;
            StatusCode = HttpStatusCode.OK;
            ByteStream = new MemoryStream();
        }
          
        public HttpWebRequest Request { get; private set; }
        public byte[] RequestData { get; private set; }
        public int ConnectionTimeout { get; private set; }
        public int StreamTimeout { get; private set; }
        
        public byte[] ResponseBuffer { get; private set; }      
        
        public bool IsCompleted { get; set; }
        public WebExceptionStatus ExceptionStatus { get; set; }
        public HttpStatusCode StatusCode { get; set; }       
        public MemoryStream ByteStream { get; set; }
        
        public bool HasError()
        {
            return ExceptionStatus != WebExceptionStatus.Success;
        }
        
        public void HandleWebException(WebException webException)
        {
            Debug.LogWarning("Web exception: " + webException.Message);
            ExceptionStatus = webException.Status;
            
            // A response exists only when the server answered, for example with 404; otherwise
            // StatusCode keeps its earlier value.
            HttpWebResponse response = webException.Response as HttpWebResponse;
            
            if (response != null)
            {
                StatusCode = response.StatusCode;
            }
            
            IsCompleted = true;            
        }
        
        public void HandleIOException(IOException ioException, bool isSend)
        {
            Debug.LogWarning("I/O exception: " + ioException.Message);
            
            // isSend decides whether the failure is reported as a send or a receive error.
            if (isSend)
            {
                ExceptionStatus = WebExceptionStatus.SendFailure;
            }
            else
            {
                ExceptionStatus = WebExceptionStatus.ReceiveFailure;
            }

            IsCompleted = true;
        }
        
        /// <summary>
        /// Each read takes at most 8192 bytes.
        /// </summary>
        private static int BUFFER_SIZE = 8192;
    }
}

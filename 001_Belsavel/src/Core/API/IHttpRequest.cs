/*
 * An HTTP request that is an IEnumerator, which lets a Unity coroutine yield on it, and an
 * IDisposable; Start begins it, after which bytes, status code, error and progress are read.
 */
using System;
using System.Collections;
using System.IO;

namespace Belsavel.Core.API
{

    public interface IHttpRequest : IEnumerator, IDisposable
    {
        MemoryStream ByteStream { get; }
        byte[] Bytes { get;}
        string ErrorMessage { get;}
        int StatusCode { get;}
        bool HasError { get;}
        float Progress { get; }

        void Start();
    }
}

/*
 * Adapts a DownloadRequest<AssetBundle> to AssetLoadRequest, passing error, completion and
 * progress straight through, so a bundle download can be waited on and read like any other load
 * request.
 */
using System;
using Belsavel.Core;
using UnityEngine;

public class AssetLoaderDownloadRequest : AssetLoadRequest
{
    public AssetLoaderDownloadRequest(DownloadRequest<AssetBundle> downloadRequest)
    {
        DownloadRequest = downloadRequest;
    }

    private DownloadRequest<AssetBundle> DownloadRequest { get; set; }

    public override string Error
    {
        get
        {
            return DownloadRequest.Error;
        }
    }

    public override bool IsFinished
    {
        get
        {
            return DownloadRequest.IsFinished;
        }
    }

    public override float Progress
    {
        get
        {
            return DownloadRequest.Progress;
        }
    }

    public override T Asset<T>()
    {
        // The match is exact: asking for UnityEngine.Object or any other type yields null even
        // after the bundle has downloaded.
        if (typeof(T).Equals(typeof(AssetBundle)))
        {
            return DownloadRequest.DownloadAsset as T;
        }
        return null;
    }
}

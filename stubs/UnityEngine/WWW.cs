// Stands in for the Unity engine: WWW, real HTTP through HttpClient (file:// URLs read the file);
// images are decoded by StbImageSharp. An HTTP error's error is its status and reason ("404 Not Found"), a connection
// that fails gets Unity's network error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using StbImageSharp;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient Client = new HttpClient();
        readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        byte[] _bytes = new byte[0];
        string _error;
        volatile bool _done;
        AssetBundle _assetBundle;

        public WWW(string url) : this(url, null, null) { }

        // POSTs postData when it is given, else GETs.
        public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData, headers, null) { }

        WWW(string url, byte[] postData, Dictionary<string, string> headers, Hash128? cacheAs)
        {
            this.url = url;
            var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
            if (postData != null) request.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (var h in headers)
                    if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
                        request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            Task.Run(() => Run(request, cacheAs));
        }

        WWW(string url, byte[] cached)
        {
            this.url = url;
            _bytes = cached;
            _done = true;
        }

        async Task Run(HttpRequestMessage request, Hash128? cacheAs)
        {
            try
            {
                if (request.RequestUri.IsFile) _bytes = File.ReadAllBytes(request.RequestUri.LocalPath);
                else
                {
                    using (HttpResponseMessage response = await Client.SendAsync(request, _cancel.Token))
                    {
                        _bytes = await response.Content.ReadAsByteArrayAsync();
                        if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                if (_error == null && cacheAs.HasValue) Caching.Put(url, cacheAs.Value, _bytes);
            }
            catch (HttpRequestException e) when (e.HttpRequestError == HttpRequestError.ConnectionError)
            {
                // No response (no status), and Unity's error for it.
                _error = "Cannot connect to destination host";
            }
            catch (Exception e)
            {
                _error = e.Message;
            }
            finally
            {
                _done = true;
            }
        }

        public string url { get; private set; }
        public bool isDone { get { return _done; } }
        /// <summary>
        /// Jumps from 0 to 1 on completion, with none of the in-between values Unity reports while
        /// downloading.
        /// </summary>
        public float progress { get { return _done ? 1f : 0f; } }
        public string error { get { return _done ? _error : null; } }
        public byte[] bytes { get { return _done ? _bytes : new byte[0]; } }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
        /// <summary>
        /// Stays 0 until the download is done, since bytes is empty before then, while Unity counts
        /// bytes as they arrive.
        /// </summary>
        public int bytesDownloaded { get { return bytes.Length; } }
        public override bool keepWaiting { get { return !_done; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (_assetBundle == null && _done && _error == null) _assetBundle = AssetBundle.LoadFromMemory(_bytes);
                return _assetBundle;
            }
        }

        // The downloaded image (PNG, JPEG, BMP, TGA ...), decoded; null if it is none.
        public Texture2D textureNonReadable
        {
            get
            {
                if (!_done || _error != null) return null;
                ImageResult image;
                // Bytes that are not a decodable image give null here, where Unity's WWW gives a
                // small question-mark texture.
                try { image = ImageResult.FromMemory(_bytes, ColorComponents.RedGreenBlueAlpha); }
                catch (Exception) { return null; }
                var pixels = new Color[image.Width * image.Height];
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                        pixels[y * image.Width + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                    }
                var texture = new Texture2D(image.Width, image.Height);
                texture.SetPixels(pixels);
                return texture;
            }
        }

        // The downloaded sound when it is a PCM WAV file (its "fmt " and "data" chunks); null otherwise.
        public AudioClip audioClip
        {
            get
            {
                if (!_done || _error != null || _bytes.Length < 12 || Encoding.ASCII.GetString(_bytes, 0, 4) != "RIFF") return null;
                int channels = 0, frequency = 0, bits = 0;
                for (int at = 12, size; at + 8 <= _bytes.Length; at += 8 + size + (size & 1))
                {
                    size = BitConverter.ToInt32(_bytes, at + 4);
                    string chunk = Encoding.ASCII.GetString(_bytes, at, 4);
                    if (chunk == "fmt ")
                    {
                        channels = BitConverter.ToInt16(_bytes, at + 10);
                        frequency = BitConverter.ToInt32(_bytes, at + 12);
                        bits = BitConverter.ToInt16(_bytes, at + 22);
                    }
                    else if (chunk == "data" && channels > 0 && bits > 0)
                        return new AudioClip(Path.GetFileNameWithoutExtension(new Uri(url).LocalPath), size / (channels * bits / 8), frequency);
                }
                return null;
            }
        }

        public void Dispose() { _cancel.Cancel(); }

        // Spaces become '+', other reserved characters %XX.
        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        public static WWW LoadFromCacheOrDownload(string url, int version) { return LoadFromCacheOrDownload(url, new Hash128(0, 0, 0, (uint)version)); }

        // The bytes of a successful download are kept in Caching under url and hash.
        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash)
        {
            byte[] cached = Caching.Get(url, hash);
            if (cached != null) return new WWW(url, cached);
            return new WWW(url, null, null, hash);
        }
    }
}

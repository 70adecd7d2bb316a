// Stand-in for Unity's web requests (UnityEngine.Networking): a real HTTP GET with its timeout.
// The environment variable GAME_WEB_HOST (say http://127.0.0.1:8080) sends every request to that
// scheme and host instead, keeping the path, so that a run or a test can serve the files itself.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public string url;
        public int timeout;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var task = Fetch();
            return new UnityWebRequestAsyncOperation { done = () => task.IsCompleted };
        }

        async Task Fetch()
        {
            try
            {
                using var client = new HttpClient { Timeout = timeout > 0 ? TimeSpan.FromSeconds(timeout) : System.Threading.Timeout.InfiniteTimeSpan };
                using var response = await client.GetAsync(Address(url));
                downloadHandler.data = await response.Content.ReadAsByteArrayAsync();
                isHttpError = !response.IsSuccessStatusCode;
            }
            catch (Exception) { isNetworkError = true; }
        }

        static Uri Address(string url)
        {
            string host = Environment.GetEnvironmentVariable("GAME_WEB_HOST");
            if (string.IsNullOrEmpty(host)) return new Uri(url);
            var to = new Uri(host);
            return new UriBuilder(url) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
        }

        public void Dispose() { }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation { }

    public class DownloadHandler
    {
        public byte[] data { get; internal set; } = new byte[0];
        public string text => Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        Texture2D decoded;
        /// <summary>The downloaded image, or null when it isn't one.</summary>
        public Texture2D texture
        {
            get
            {
                try { return decoded ??= Texture2D.Decode(data); }
                catch (Exception) { return null; }
            }
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest { url = uri, downloadHandler = new DownloadHandlerTexture() };
    }
}

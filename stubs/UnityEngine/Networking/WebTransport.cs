// Stand-in for the Unity engine: how UnityWebRequest and WWW reach an address (no network is used). In order:
// the in-process hook UnityWebRequest.Handler answers (called with the URL and no posted text; a non-null text
// is a success with that body); a file:// URL or a path of this machine is read from disk; an http(s) address
// of this machine (localhost, 127.x, ::1) is fetched from it; any other address fails as offline (error
// "offline").
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;

namespace UnityEngine.Networking
{
    internal static class WebTransport
    {
        internal const string OfflineError = "offline";

        /// <summary>The outcome of one request.</summary>
        internal sealed class Response
        {
            internal bool BOk;
            internal byte[] Data = new byte[0];
            internal string Error;
            internal long ResponseCode;
        }

        internal static Response Fetch(string url)
        {
            Response response = new Response();
            if (string.IsNullOrEmpty(url))
            {
                return Fail(response, "Cannot resolve destination host", 0);
            }
            Func<string, string, string> handler = UnityWebRequest.Handler;
            if (handler != null)
            {
                string answer;
                try
                {
                    answer = handler(url, null);
                }
                catch (Exception e)
                {
                    return Fail(response, e.Message, 500);
                }
                if (answer != null)
                {
                    response.BOk = true;
                    response.Data = Encoding.UTF8.GetBytes(answer);
                    response.ResponseCode = 200;
                    return response;
                }
            }
            string localPath = LocalPath(url);
            if (localPath != null)
            {
                if (!File.Exists(localPath))
                {
                    return Fail(response, "Cannot connect to destination host: no file " + localPath, 0);
                }
                response.BOk = true;
                response.Data = File.ReadAllBytes(localPath);
                response.ResponseCode = 200;
                return response;
            }
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == "http" || uri.Scheme == "https") && IsThisMachine(uri))
            {
                return FetchFromThisMachine(uri, response);
            }
            return Fail(response, OfflineError, 0);
        }

        /// <summary>The file a file:// URL or a plain path names; null for other addresses.</summary>
        private static string LocalPath(string url)
        {
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
            {
                string path = Uri.UnescapeDataString(url.Substring(5));
                return "/" + path.TrimStart('/');
            }
            if (url.StartsWith("/") || Path.IsPathRooted(url) && !url.Contains("://"))
            {
                return url;
            }
            return null;
        }

        private static bool IsThisMachine(Uri uri)
        {
            if (uri.IsLoopback)
            {
                return true;
            }
            IPAddress address;
            return IPAddress.TryParse(uri.Host, out address) && IPAddress.IsLoopback(address);
        }

        private static Response FetchFromThisMachine(Uri uri, Response response)
        {
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(10);
                    HttpResponseMessage message = client.GetAsync(uri).GetAwaiter().GetResult();
                    response.ResponseCode = (long)message.StatusCode;
                    response.Data = message.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                    response.BOk = message.IsSuccessStatusCode;
                    if (!response.BOk)
                    {
                        response.Error = "HTTP/1.1 " + (int)message.StatusCode + " " + message.ReasonPhrase;
                    }
                    return response;
                }
            }
            catch (Exception e)
            {
                return Fail(response, "Cannot connect to destination host: " + e.Message, 0);
            }
        }

        private static Response Fail(Response response, string error, long responseCode)
        {
            response.BOk = false;
            response.Error = error;
            response.ResponseCode = responseCode;
            response.Data = new byte[0];
            return response;
        }
    }
}

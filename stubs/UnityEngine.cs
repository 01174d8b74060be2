// Stands in for the Unity engine, with only what LoadBack calls.
using System;
using System.Collections;
using System.Net.Http;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        /// <summary>
        /// Runs the routine to its end at once and ignores what it yields, unlike Unity, which
        /// advances a coroutine frame by frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
        public static void print(object message) => Console.WriteLine(message);
    }

    public record struct Rect(float x, float y, float width, float height);
    public record struct Vector2(float x, float y);
    public class Texture2D { public int width, height; }

    public class Sprite
    {
        public Texture2D texture;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new() { texture = texture };
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class InputField { public string text; }
    public class Text { public string text; }
    public class Image { public Sprite sprite; }
    public class Button { public Events.UnityEvent onClick = new(); }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data;
        public string text => System.Text.Encoding.UTF8.GetString(data);
    }

    public class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get { var image = StbImageSharp.ImageResult.FromMemory(data); return new() { width = image.Width, height = image.Height }; } }
    }

    public class UnityWebRequest : IDisposable
    {
        public enum Result { Success, ConnectionError, ProtocolError }
        static readonly HttpClient client = new();
        public string url;
        public Result result;
        public DownloadHandler downloadHandler = new();

        public static UnityWebRequest Get(string url) => new() { url = url };
        public void Dispose() { }

        /// <summary>
        /// Blocks until the response arrives and returns the request itself, unlike Unity, which
        /// returns an async operation to yield on.
        /// </summary>
        public UnityWebRequest SendWebRequest()
        {
            try
            {
                var response = client.GetAsync(url).Result;
                downloadHandler.data = response.Content.ReadAsByteArrayAsync().Result;
                result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
            }
            catch { result = Result.ConnectionError; }
            return this;
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string url) => new() { url = url, downloadHandler = new DownloadHandlerTexture() };
    }
}

// Stand-in for the Unity engine (no engine runs here): saved preferences, web posts, sound, 2D
// physics parts, the UI and the Android activity. The Android activity also stands in for the
// payment SDK, which answers unpaid: onPay prints the request and never confirms it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>Kept in a file beside the program, written on each Set.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

        static Dictionary<string, string> Read()
        {
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Read().TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return int.TryParse(GetString(key, null), out int value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Write(key, value);
        }

        public static void SetInt(string key, int value)
        {
            Write(key, value.ToString());
        }
    }

    /// <summary>A form post over HTTP; HttpClient honours the http_proxy setting.</summary>
    public class WWW
    {
        static readonly List<Task> posts = new List<Task>();
        readonly Task post;

        public string error { get; private set; }

        internal bool isDone
        {
            get { return post.IsCompleted; }
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            post = Post(url, postData, headers);
            posts.Add(post);
        }

        async Task Post(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                using HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
                ByteArrayContent content = new ByteArrayContent(postData);
                foreach (KeyValuePair<string, string> header in headers)
                    content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                HttpResponseMessage answer = await client.PostAsync(url, content);
                if (!answer.IsSuccessStatusCode)
                    error = (int)answer.StatusCode + " " + answer.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        internal static void WaitAll()
        {
            Task.WaitAll(posts.ToArray(), TimeSpan.FromSeconds(10));
            posts.Clear();
        }
    }

    public class AudioSource : Component
    {
        public void Play()
        {
            // Prints the object's name instead of playing sound as Unity does.
            Console.WriteLine("sound: " + gameObject.name);
        }
    }

    public class Sprite : Object
    {
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Collider2D collider { get; }
    }

    public class AndroidJavaObject
    {
        /// <summary>The activity's calls are printed; onPay is left unpaid.</summary>
        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + methodName + "(" + string.Join(", ", args) + ")" + (methodName == "onPay" ? ": unpaid" : ""));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// The class name is ignored here; Unity binds the named Java class.
        /// </summary>
        public AndroidJavaClass(string className)
        {
        }

        /// <summary>The player's currentActivity.</summary>
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
        {
            // Returns a new object for any field name; Unity reads that static field.
            return new T();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }
}

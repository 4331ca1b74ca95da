/*
 * Stand-in for Unity's WWW, WaitForSeconds and the Android bridge (AndroidJavaClass,
 * AndroidJavaObject), written from what the game's scripts call; not Unity's code. WWW makes a
 * real HTTP GET; HostOverride, a setting, replaces scheme and host of every request so that the
 * game reaches a server on this machine. The Android bridge stands for a device: it answers
 * UnityPlayer.currentActivity, getPackageManager and getLaunchIntentForPackage from the list of
 * installed packages that InstalledPackages names (none by default).
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        /// <summary>Scheme, host and port (for example http://127.0.0.1:8080) put in place of every
        /// request's own; null leaves requests as they are.</summary>
        public static string HostOverride;

        readonly Task<HttpResponseMessage> request;
        readonly string address;
        bool finished;
        string failure;
        byte[] body = new byte[0];

        public WWW(string url)
        {
            address = url;
            if (HostOverride != null)
            {
                Uri uri = new Uri(url);
                address = HostOverride.TrimEnd('/') + uri.PathAndQuery;
            }
            request = client.GetAsync(address);
        }

        // Blocks until the response is in; the coroutine that yields this resumes on the next frame.
        internal void Wait()
        {
            if (finished) return;
            finished = true;
            try
            {
                HttpResponseMessage response = request.GetAwaiter().GetResult();
                if (response.IsSuccessStatusCode) body = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                else failure = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                failure = (e.InnerException ?? e).Message;
            }
        }

        public string error { get { Wait(); return failure; } }

        public string text { get { Wait(); return System.Text.Encoding.UTF8.GetString(body); } }

        // A PNG gives its own size; anything else an 8 by 8 texture, as the engine's error texture.
        public Texture2D texture
        {
            get
            {
                Wait();
                bool png = body.Length >= 24 && body[1] == 'P' && body[2] == 'N' && body[3] == 'G';
                Texture2D tex = png ? new Texture2D(BigEndian(16), BigEndian(20)) : new Texture2D(8, 8);
                tex.name = address.Substring(address.LastIndexOf('/') + 1);
                return tex;
            }
        }

        int BigEndian(int at) { return body[at] << 24 | body[at + 1] << 16 | body[at + 2] << 8 | body[at + 3]; }
    }

    public class AndroidJavaObject
    {
        /// <summary>Package names that count as installed on the device.</summary>
        public static string[] InstalledPackages = new string[0];

        readonly string javaClass;

        internal AndroidJavaObject(string javaClass) { this.javaClass = javaClass; }

        public T Call<T>(string methodName, params object[] args)
        {
            if (javaClass == "android.app.Activity" && methodName == "getPackageManager")
                return (T)(object)new AndroidJavaObject("android.content.pm.PackageManager");
            if (javaClass == "android.content.pm.PackageManager" && methodName == "getLaunchIntentForPackage")
                return Array.IndexOf(InstalledPackages, (string)args[0]) >= 0 ? (T)(object)new AndroidJavaObject("android.content.Intent") : default(T);
            throw new InvalidOperationException("No method " + methodName + " on " + javaClass);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (javaClass == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
                return (T)(object)new AndroidJavaObject("android.app.Activity");
            throw new InvalidOperationException("No field " + fieldName + " on " + javaClass);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

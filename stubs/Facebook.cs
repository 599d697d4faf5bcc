// Stand-in for the Facebook SDK (namespaces Facebook.Unity, Facebook.Unity.Editor, Facebook.MiniJSON).
// No sign-in service is reached: each dialog is answered as the person would, from the public
// settings cancelNextDialog and pickedFriends, with the game hidden while the dialog is open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string RawResult { get; }
        bool Cancelled { get; }
        string Error { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    class DialogResult : ILoginResult, IAppRequestResult, IShareResult
    {
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public string Error { get; set; }
        public string PostId { get; set; }
    }

    public static class FB
    {
        // The person's answers: whether the next dialog is cancelled, and the friends picked in an
        // app request.
        public static bool cancelNextDialog;
        public static List<string> pickedFriends = new List<string>();
        public static List<string> appEvents = new List<string>();
        // How the platform hands the recipients back: one comma-separated string, or a list.
        public static bool recipientsAsList;

        static HideUnityDelegate hideUnity;
        static int lastId;

        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }

        /// <summary>
        /// onInitComplete runs inside Init; the real FB.Init calls it later, once the SDK has
        /// loaded.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            hideUnity = onHideUnity;
            IsInitialized = true;
            if (onInitComplete != null)
                onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            Dialog(callback, () =>
            {
                IsLoggedIn = true;
                // The token is a random string made at each login; the real one is issued by
                // Facebook.
                return new Dictionary<string, object> { { "access_token", Guid.NewGuid().ToString("N") }, { "granted_permissions", string.Join(",", permissions) } };
            });
        }

        public static void LogOut()
        {
            IsLoggedIn = false;
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, FacebookDelegate<IAppRequestResult> callback)
        {
            Dialog(callback, () => new Dictionary<string, object> { { "request", NewId() }, { "to", recipientsAsList ? (object)pickedFriends : string.Join(",", pickedFriends) } });
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Dialog(callback, () => new Dictionary<string, object> { { "id", NewId() } });
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            string sent = logEvent + (valueToSum.HasValue ? " " + valueToSum : "");
            appEvents.Add(sent);
            Debug.Log("Facebook app event " + sent);
        }

        static string NewId()
        {
            return (++lastId).ToString();
        }

        /// <summary>
        /// The callback runs before the calling method returns, and no dialog is shown; the real
        /// SDK calls it only after the person closes its dialog.
        /// </summary>
        static void Dialog<T>(FacebookDelegate<T> callback, Func<Dictionary<string, object>> accept) where T : IResult
        {
            if (hideUnity != null)
                hideUnity(false);
            Debug.Log("Facebook dialog open, game time scale " + Time.timeScale);
            DialogResult result = new DialogResult();
            result.Cancelled = cancelNextDialog;
            cancelNextDialog = false;
            Dictionary<string, object> data = result.Cancelled ? new Dictionary<string, object> { { "cancelled", true } } : accept();
            result.RawResult = JsonSerializer.Serialize(data);
            if (data.ContainsKey("id"))
                result.PostId = (string)data["id"];
            Debug.Log("Facebook dialog answered " + result.RawResult);
            if (hideUnity != null)
                hideUnity(true);
            if (callback != null)
                callback((T)(IResult)result);
        }
    }
}

namespace Facebook.Unity.Editor
{
    // The game only names this namespace.
    static class EditorStandIn
    {
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>
        /// Parses JSON into Dictionary&lt;string, object&gt;, List&lt;object&gt;, string, long or
        /// double, bool or null.
        /// </summary>
        public static object Deserialize(string json)
        {
            if (json == null)
                return null;
            using (JsonDocument document = JsonDocument.Parse(json))
                return Value(document.RootElement);
        }

        static object Value(JsonElement element)
        {
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary(p => p.Name, p => Value(p.Value));
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select(Value).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    long number;
                    return element.TryGetInt64(out number) ? number : (object)element.GetDouble();
                case JsonValueKind.True:
                    return true;
                case JsonValueKind.False:
                    return false;
                default:
                    return null;
            }
        }
    }
}

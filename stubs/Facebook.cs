// Stand-in for the Facebook SDK for Unity (namespaces Facebook.Unity and Facebook.Unity.Example): no share
// or sign-in service is reached. Each call is recorded on the engine's output and answered at once with a
// result made from the call; nobody is signed in here, so a call that needs a signed-in user gets an error.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface IShareResult : IResult { string PostId { get; } }
    public interface IAppLinkResult : IResult { string Url { get; } }
    public interface IAccessTokenRefreshResult : IResult { }

    class Result : IShareResult, IAppLinkResult, IAccessTokenRefreshResult
    {
        public string Error { get; set; }
        public bool Cancelled { get { return false; } }
        public string RawResult { get; set; }
        public string PostId { get { return ""; } }
        public string Url { get { return ""; } }
    }

    public static class FB
    {
        /// <summary>No Facebook app is configured here.</summary>
        public static string AppId { get { return "0"; } }

        static Result Call(string call, string error = null)
        {
            Engine.Show("Facebook " + call + (error == null ? "" : ": " + error));
            return new Result { RawResult = call, Error = error };
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            Result result = Call("ShareLink " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\" " + photoURL);
            if (callback != null) callback(result);
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            Call("LogAppEvent " + logEvent + string.Concat((parameters ?? new Dictionary<string, object>()).Select(p => " " + p.Key + "=" + p.Value)));
        }

        /// <summary>The game was not opened from a link, so the link is empty.</summary>
        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback(Call("GetAppLink"));
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
            {
                Result result = Call("RefreshCurrentAccessToken", "no user is signed in");
                if (callback != null) callback(result);
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
            {
                Result result = Call("FetchDeferredAppLinkData");
                if (callback != null) callback(result);
            }
        }
    }
}

namespace Facebook.Unity.Example
{
    /// <summary>The SDK example's menu base: GetGui runs each frame.</summary>
    public abstract class MenuBase : MonoBehaviour
    {
        /// <summary>Host-side: the label the example taps in this frame.</summary>
        public static string Tapped;
        string status = "Ready";

        protected string Status
        {
            get { return status; }
            set { status = value; Engine.Show("Status: " + value); }
        }

        protected abstract void GetGui();

        void Update() { GetGui(); }

        protected bool Button(string label) { return label == Tapped; }

        protected void HandleResult(IResult result)
        {
            Status = string.IsNullOrEmpty(result.Error) ? "Success - " + result.RawResult : "Error - " + result.Error;
            LogView.AddLog(Status);
        }
    }

    public static class LogView
    {
        public static void AddLog(string log) { Engine.Show("Log: " + log); }
    }

    public static class Constants
    {
        /// <summary>The game runs as a phone app.</summary>
        public static bool IsMobile { get { return true; } }
    }
}

// Stand-in for Prime31's Facebook plug-in for Android (not to be had here). Sign-in signs in one user of its own
// on the next frame: its id and name come from the environment settings FB_STANDIN_ID and FB_STANDIN_NAME;
// with FB_STANDIN_CANCEL set (a test's own call) the user cancels every sign-in. Shares post nothing; app events
// record nothing.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public enum FacebookSessionLoginBehavior { SSO_WITH_FALLBACK }

    public enum FacebookSessionDefaultAudience { ONLY_ME }

    public class P31Error
    {
        public string message;

        public P31Error(string message)
        {
            this.message = message;
        }

        public override string ToString()
        {
            return message;
        }
    }

    public class FacebookMeResult
    {
        public string id;
        public string name;
    }

    public class FacebookShareContent
    {
        public string contentURL, title, imageURL, description;
    }

    public static class FacebookManager
    {
        public static Action sessionOpenedEvent;
        public static Action<P31Error> loginFailedEvent, shareDialogFailedEvent;
        public static Action<string> shareDialogSucceededEvent;
    }

    public static class FacebookAndroid
    {
        static bool s_session;

        public static void init(bool troubleshooting = true)
        {
        }

        public static void setSessionLoginBehavior(FacebookSessionLoginBehavior loginBehavior)
        {
        }

        public static void setDefaultAudience(FacebookSessionDefaultAudience defaultAudience)
        {
        }

        public static void login()
        {
            // No sign-in dialog opens here, unlike the plug-in's native one; the cancel setting is
            // read when login is called, not when the answer fires.
            bool cancel = !string.IsNullOrEmpty(Environment.GetEnvironmentVariable("FB_STANDIN_CANCEL"));
            NextFrame.Run(() =>
            {
                if (cancel)
                {
                    FacebookManager.loginFailedEvent?.Invoke(new P31Error("User cancelled the login"));
                    return;
                }
                s_session = true;
                FacebookManager.sessionOpenedEvent?.Invoke();
            });
        }

        public static bool isSessionValid()
        {
            return s_session;
        }

        public static void logout()
        {
            s_session = false;
        }

        public static void showFacebookShareDialog(FacebookShareContent content)
        {
            // Every share fails on the next frame and its content is ignored, whereas the plug-in
            // opens Facebook's share dialog.
            NextFrame.Run(() => FacebookManager.shareDialogFailedEvent?.Invoke(new P31Error("Sharing is not available")));
        }

        public static void logEvent(string eventName, Dictionary<string, object> parameters = null)
        {
        }

        public static void logEvent(string eventName, double valueToSum, Dictionary<string, object> parameters = null)
        {
        }
    }

    public class Facebook
    {
        public static Facebook instance { get; } = new Facebook();

        public void getMe(Action<string, FacebookMeResult> completionHandler)
        {
            FacebookMeResult me = new FacebookMeResult
            {
                id = Environment.GetEnvironmentVariable("FB_STANDIN_ID") ?? "100000000000001",
                name = Environment.GetEnvironmentVariable("FB_STANDIN_NAME") ?? "Facebook User"
            };
            NextFrame.Run(() => completionHandler(null, me));
        }
    }
}

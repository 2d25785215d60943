/*
 * Adds a button to the example menu that logs a fixed achievement-unlocked app event with one
 * description parameter, then updates the status text and log view.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                FB.LogAppEvent("fb_mobile_achievement_unlocked", parameters: new Dictionary<string, object> { { "fb_description", "Clicked 'Log AppEvent' button" } });
                // The log message is built from FB.AppId, so it points at the analytics for
                // whichever app is configured.
                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}

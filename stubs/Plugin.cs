// Stand-in for the Android ad plugin (com.tomato.plugins.PluginAPI) and the game's Android activity:
// the ad service is not rebuilt. Each call prints what it would show or do. An ad reports through its
// BooleanResultCB proxy that it was watched to the end, or skipped when the setting PLUGIN_AD_RESULT is
// "skipped" or a test sets videoWatched; getChannel returns the code that PLUGIN_CHANNEL names.
using System;
using UnityEngine;

namespace com.tomato.plugins
{
    public static class PluginAPI
    {
        public static bool videoWatched = Environment.GetEnvironmentVariable("PLUGIN_AD_RESULT") != "skipped";
        public static string channel = Environment.GetEnvironmentVariable("PLUGIN_CHANNEL") ?? "";
        static readonly string uid = Guid.NewGuid().ToString("N");

        static void Show(string what) { Console.WriteLine("[plugin] " + what); }

        static void Play(string what, AndroidJavaProxy callback)
        {
            Show(what + (videoWatched ? ": watched to the end" : ": skipped"));
            callback.Invoke("OnResult", new object[] { videoWatched });
        }

        public static void exitGame()
        {
            Show("exit game");
            Application.Quit();
        }

        public static void playScreenOrVideo(int pos, AndroidJavaProxy callback) { Play((pos < 0 ? "video ad at " : "interstitial ad at ") + pos, callback); }
        public static void playFullVideo(int pos, AndroidJavaProxy callback) { Play("full-screen ad at " + pos, callback); }
        public static void playNative(int pos, int x, int y, int width, int height, AndroidJavaProxy callback) { Play("native ad at " + pos + " (" + x + "," + y + " " + width + "x" + height + ")", callback); }
        public static void showBanner() { Show("banner shown"); }
        public static void hideBanner() { Show("banner hidden"); }
        public static void hideNative() { Show("native ad hidden"); }
        public static void showUserProtocol() { Show("user protocol shown"); }
        public static void moreGame() { Show("more games page shown"); }
        public static void sendEvent(string eventName, string eventValue) { Show("event " + eventName + " = " + eventValue); }
        public static string getUid() { return uid; }
        public static string getChannel() { return channel; }

        public static bool checkCanPlayAtPosition(int pos, int count)
        {
            Show("an ad can play at " + pos);
            return true;
        }

        public static void login(AndroidJavaProxy callback)
        {
            Show("signed in");
            callback.Invoke("OnResult", new object[] { true });
        }
    }
}

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static readonly GameActivity currentActivity = new GameActivity();
    }

    public class GameActivity
    {
        public void ShowToast(string text) { Console.WriteLine("[toast] " + text); }
    }
}

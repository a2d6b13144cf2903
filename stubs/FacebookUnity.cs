// Stand-in for the Facebook SDK for Unity: nothing reaches Facebook; Init marks the SDK
// initialised and calls back, and ActivateApp writes that it was called.
using System;

namespace Facebook.Unity
{
    public static class FB
    {
        public static bool IsInitialized;

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            onInitComplete();
        }

        public static void ActivateApp() => Console.WriteLine("FB.ActivateApp");
    }
}

namespace UITemplate
{
    /// <summary>
    /// The template's log; hands on to the engine's.
    /// </summary>
    public static class Debug
    {
        public static void LogFormat(string format, params object[] args)
        {
            UnityEngine.Debug.LogFormat(format, args);
        }
    }
}

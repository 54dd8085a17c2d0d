// Stand-in for the translation web service behind TranslateComponent (not here): it answers a
// text in the language asked for; with no dictionary here, the answer is the text marked with that
// language, "[English] Bonjour".
using System;

public static class TranslateService
{
    /// <summary>
    /// Translates the text into the language and calls back with the translation. token is the
    /// player's key for the service.
    /// </summary>
    public static void Translate(string token, string text, string language, Action<string> callBack)
    {
        callBack(string.Format("[{0}] {1}", language, text));
    }
}

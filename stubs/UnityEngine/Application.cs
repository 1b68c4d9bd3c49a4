// Stand-in for UnityEngine.Application: a player (not the editor) on this machine's language; opened addresses are printed.
using System.Globalization;

namespace UnityEngine
{
    public static class Application
    {
        public static string lastURL;
        public static bool isEditor { get { return false; } }

        public static SystemLanguage systemLanguage
        {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
        }

        public static void OpenURL(string url)
        {
            lastURL = url;
            System.Console.WriteLine("open " + url);
        }
    }
}

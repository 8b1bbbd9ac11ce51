using System.Globalization;

namespace UBoardRecorder.AutoUpdater.Lib
{
    public static class LanguageHelper
    {
        /// <summary>
        /// The current UI culture's name, such as "en-US" or "zh-CN": the key of
        /// UpdateInfo.GetDesc.
        /// </summary>
        public static string CurLanguage()
        {
            return CultureInfo.CurrentUICulture.Name;
        }
    }
}

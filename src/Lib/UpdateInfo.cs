using System;
using System.Collections.Generic;
using System.Linq;

namespace UBoardRecorder.AutoUpdater.Lib
{
    /// <summary>
    /// The pending update, as the updater's store holds it.
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// The folder holding the downloaded update's files.
        /// </summary>
        public string UpdateFileDir { get; set; }
        /// <summary>
        /// The main program's folder, into which the update is copied.
        /// </summary>
        public string AppDir { get; set; }
        public string AppName { get; set; }
        public Version AppVersion { get; set; }
        public Version RequiredMinVersion { get; set; }
        /// <summary>
        /// The update's description, one text per language keyed by culture name.
        /// </summary>
        public Dictionary<string, string> Descriptions { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// The description in the given language, else the first one stored, else "".
        /// </summary>
        public string GetDesc(string language)
        {
            string desc;
            if (Descriptions.TryGetValue(language, out desc))
            {
                return desc;
            }
            return Descriptions.Values.FirstOrDefault() ?? "";
        }
    }
}

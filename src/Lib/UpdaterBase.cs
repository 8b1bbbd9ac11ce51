using System;
using System.IO;
using Newtonsoft.Json;

namespace UBoardRecorder.AutoUpdater.Lib
{
    /// <summary>
    /// What the updater knows of the main program, and the work of installing its update.
    /// </summary>
    public class UpdaterBase
    {
        public static UpdaterBase Instance { get; } = new UpdaterBase();

        /// <summary>
        /// The main program's exe file name, in its own folder.
        /// </summary>
        public string MainExeName { get; } = "UBoardRecorder.exe";

        /// <summary>
        /// Reads the pending update from UpdateInfo.json in the updater's own folder, or returns
        /// null when there is none.
        /// </summary>
        public static UpdateInfo LoadUpdateInfo()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateInfo.json");
            if (!File.Exists(path))
            {
                return null;
            }
            return JsonConvert.DeserializeObject<UpdateInfo>(File.ReadAllText(path));
        }

        /// <summary>
        /// Copies every file under updateFileDir into appDir, keeping sub-folders and overwriting
        /// the files already there.
        /// </summary>
        public static void CopyUpdateFiles(string updateFileDir, string appDir)
        {
            foreach (string file in Directory.GetFiles(updateFileDir, "*", SearchOption.AllDirectories))
            {
                string relative = file.Substring(updateFileDir.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                string target = Path.Combine(appDir, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
    }
}

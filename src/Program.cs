/*
 * Starts the updater window in one of two ways. With no arguments it loads update info, exits
 * quietly if there is none, encodes each field as Base64 of its UTF-8 bytes and passes them to
 * Updating. With "update" as the first argument it passes seven positional arguments through
 * unchanged. Any other first argument ends the process without showing anything.
 */
using System;
using System.Windows;
using UBoardRecorder.AutoUpdater.Lib;

namespace UBoardRecorder.AutoUpdater
{
    internal class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                var updateInfo = UpdaterBase.LoadUpdateInfo();
                if (updateInfo == null)
                {
                    return;
                }

                var mainExeName = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(UpdaterBase.Instance.MainExeName));
                var updateFileDir = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.UpdateFileDir));
                var appDir = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.AppDir));
                var appName = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.AppName));
                var appVersion = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.AppVersion.ToString()));
                // The description is chosen for the current UI language before it is encoded.
                var desc = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.GetDesc(LanguageHelper.CurLanguage())));
                var minVersion = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(updateInfo.RequiredMinVersion.ToString()));

                var app = new App();

                Updating update = new Updating(mainExeName, appName, appDir, appVersion, updateFileDir, desc, minVersion);
                app.Run(update);
            }
            else if (args[0] == "update")
            {
                try
                {
                    // The positions are mainExeName, updateFileDir, appDir, appName, appVersion,
                    // desc, minVersion, an order that differs from the constructor's. With fewer
                    // than eight arguments an index throws, and the catch shows its message.
                    string mainExeName = args[1];
                    string updateFileDir = args[2];
                    string appDir = args[3];
                    string appName = args[4];
                    string appVersion = args[5];
                    string desc = args[6];
                    string minVersion = args[7];
                    App app = new App();
                    Updating update = new Updating(mainExeName, appName, appDir, appVersion, updateFileDir, desc, minVersion);
                    app.Run(update);
                }
                catch(Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

    }
}

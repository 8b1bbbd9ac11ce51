using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using UBoardRecorder.AutoUpdater.Base;
using UBoardRecorder.AutoUpdater.Lib;

namespace UBoardRecorder.AutoUpdater
{
    /// <summary>
    /// Copies the update into the program's folder while the rocket plays, then shows the finish
    /// animation and the finish dialog.
    /// </summary>
    public partial class Updating : WindowBase
    {
        private readonly string mainExeName;
        private readonly string appDir;
        private readonly string updateFileDir;

        /// <summary>
        /// Every value is Base64-encoded UTF-8; one that is not throws to the caller.
        /// </summary>
        public Updating(string mainExeName, string appName, string appDir, string appVersion, string updateFileDir, string desc, string minVersion)
        {
            InitializeComponent();
            this.mainExeName = Decode(mainExeName);
            this.appDir = Decode(appDir);
            this.updateFileDir = Decode(updateFileDir);
            txtTitle.Text = Decode(appName) + " " + Decode(appVersion);
            txtDesc.Text = Decode(desc);
            // Nothing here reads the minimum version; it is decoded so a bad value fails like the rest.
            Decode(minVersion);
            AnimationHost.Content = new RocketAnimation(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        }

        private static string Decode(string value)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // On a background task, so the video keeps playing.
                await Task.Run(() => UpdaterBase.CopyUpdateFiles(updateFileDir, appDir));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                Close();
                return;
            }

            FinishAnimation finish = new FinishAnimation();
            finish.Loaded += async (s, args) =>
            {
                // The finish animation ends 1.9 s after it loads.
                await Task.Delay(TimeSpan.FromSeconds(1.9));
                UpdateFinish dialog = new UpdateFinish();
                dialog.ShowDialog();
                if (dialog.IsStartNow)
                {
                    Process.Start(Path.Combine(appDir, mainExeName));
                }
                Close();
            };
            AnimationHost.Content = finish;
        }
    }
}

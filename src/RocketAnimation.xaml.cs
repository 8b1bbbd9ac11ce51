/*
 * Shows a looping video loaded from the Animation folder under the given path. Playback starts
 * when the control loads, and each time the media ends the position is reset near the start and
 * play resumes.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UBoardRecorder.AutoUpdater
{
    /// <summary>
    /// RocketAnimation.xaml 的交互逻辑
    /// </summary>
    public partial class RocketAnimation : UserControl
    {
        public RocketAnimation(string MainPath)
        {
            InitializeComponent();
            
            RocketVideo.Source = new Uri(MainPath + @"/Animation/rec.avi");
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RocketVideo.Play();
        }

        private void Mediaplayer_MediaEnded(object sender, RoutedEventArgs e)
        {
            RocketVideo.Position = TimeSpan.FromTicks(1);
            RocketVideo.Play();
        }
    }
}

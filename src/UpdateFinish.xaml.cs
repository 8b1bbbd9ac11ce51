/*
 * Completion window whose two buttons both close it, recording in IsStartNow whether the user
 * chose to start the app now. The caller can read that field after the window closes. The window
 * can be minimized and dragged by its grid.
 */
using System.Windows;
using System.Windows.Input;
using UBoardRecorder.AutoUpdater.Base;

namespace UBoardRecorder.AutoUpdater
{
    /// <summary>
    /// UpdateFinish.xaml 的交互逻辑
    /// </summary>
    public partial class UpdateFinish : WindowBase
    {
        /// <summary>
        /// This stays false if the window is closed any way other than btnStartNow.
        /// </summary>
        public bool IsStartNow = false;

        public UpdateFinish()
        {
            InitializeComponent();
            Loaded += (s1, e1) =>
            {
                btnStartNow.Click += (sender, e) =>
                {
                    IsStartNow = true;
                    Close();
                };
                btnClose.Click += (sender, e) =>
                {
                    IsStartNow = false;
                    Close();
                };
            };
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void Grid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
    }
}

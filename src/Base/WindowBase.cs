using System.Windows;

namespace UBoardRecorder.AutoUpdater.Base
{
    /// <summary>
    /// Base of the updater's windows: borderless, since each draws its own buttons and drags
    /// itself, not resizable, and centred on the screen.
    /// </summary>
    public class WindowBase : Window
    {
        public WindowBase()
        {
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
        }
    }
}

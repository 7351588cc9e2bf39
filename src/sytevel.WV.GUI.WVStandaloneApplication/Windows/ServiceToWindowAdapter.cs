using System;

namespace sytevel.WV.GUI.WVStandaloneApplication.Windows
{
    /// <summary>
    /// Hands a path that arrives over the pipe to the main window, on the window's own thread.
    /// </summary>
    public static class ServiceToWindowAdapter
    {
        public static HeadWindow ParentWindow { get; set; }

        public static void OpenFile(string path)
        {
            ParentWindow.Dispatcher.BeginInvoke(new Action<string>(ParentWindow.OpenWithDispatcher), path);
        }
    }
}

using System.ServiceModel;
using sytevel.WV.GUI.Communication.Contract;
using sytevel.WV.GUI.WVStandaloneApplication.Windows;

namespace sytevel.WV.GUI.Communication
{
    /// <summary>
    /// The named-pipe service of the running instance; its endpoint is in App.config.
    /// </summary>
    public class LocalService : ILocalCommunication
    {
        public void OpenFile(string path)
        {
            ServiceToWindowAdapter.OpenFile(path);
        }

        /// <summary>
        /// Returns the opened host, or null when another instance already holds the pipe.
        /// </summary>
        public static ServiceHost ServiceStart()
        {
            ServiceHost host = new ServiceHost(typeof(LocalService));
            try
            {
                host.Open();
                return host;
            }
            catch (AddressAlreadyInUseException)
            {
                host.Abort();
                return null;
            }
        }

        public static void ServiceStop(ServiceHost host)
        {
            if (host != null)
            {
                host.Close();
            }
        }
    }
}

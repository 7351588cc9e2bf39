/*
 * On startup the app tries to start a local service host. If one is returned, this process becomes
 * the running application: it initializes storage with the schemas folder and, on first
 * activation, opens a single command-line argument as a translation. If ServiceStart returns null,
 * a single argument is passed through a named-pipe channel to OpenFile, and the process shuts
 * down.
 */
using System;
using System.Windows;
using sytevel.WV.Framework.Storage.Interfaces;
using sytevel.WV.GUI.Communication;
using System.ServiceModel;
using sytevel.WV.GUI.Communication.Contract;

namespace sytevel.WV.GUI.WVStandaloneApplication
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private ServiceHost service;
        private String[] arguments;
        private bool wasActivatedOnce = false;

        protected override void OnStartup(StartupEventArgs e)
        {
            arguments = e.Args;
            service = LocalService.ServiceStart();
            if (service != null){
                base.OnStartup(e);
                StorageManagerProvider.Initialize(AppConfigurationManager.GetSchemasFolder());
            }
            else
            {
                if (arguments != null && arguments.Length == 1)
                {
                    // The name selects a client endpoint from configuration; the factory is
                    // disposed after the one OpenFile call.
                    using(ChannelFactory<ILocalCommunication> pipeFactory = new ChannelFactory<ILocalCommunication>("namedPipes_LocalServiceClient"))
                    {
                        ILocalCommunication proxy = pipeFactory.CreateChannel();
                        proxy.OpenFile(arguments[0]);
                    }
                }
                // Shutdown also runs when there are zero or several arguments; nothing is
                // forwarded then.
                Shutdown();
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // When startup took the else branch, service is null here.
            LocalService.ServiceStop(service);
            base.OnExit(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            // Only exactly one argument counts as a file path, and the flag limits opening to the
            // first activation.
            if (!wasActivatedOnce && arguments != null && arguments.Length == 1)
            {
                wasActivatedOnce = true;
                // If MainWindow is not a HeadWindow, the flag is already set and the file is never
                // opened.
                HeadWindow window = MainWindow as HeadWindow;
                if (window != null)
                {
                    window.OpenTranslation(arguments[0]);
                }
            }
            base.OnActivated(e);
        }
    }
}

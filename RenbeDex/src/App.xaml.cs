/*
 * Runs a one-shot setup task chosen by command-line /key value pairs, then reports its result and
 * exits. OnStartup parses the arguments into the fields and shows the main window. It then runs
 * the settings, delete, versions, audio or ElletorSetup path to fill exitCode, starts SendResult
 * in the background and tries to shut down. SendResult prints the code, passes it with any version
 * data to Server through SendRenbeDexResult, and sets serverClosed when that finishes or after 4
 * seconds. ProcessShutdown waits for that flag only when a single counted window is open;
 * otherwise closing message boxes retry it through AnyWindow_Closed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using RenbeDex.Enums;
using RenbeDex.Graphics;
using DrariVia;

namespace RenbeDex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Result of the chosen path as an InstallationStatus value. It stays SUCCESS (0) if no
        /// branch overwrites it, and it is read by SendResult, ProcessShutdown and OnExit.
        /// </summary>
        private int exitCode = (int)InstallationStatus.SUCCESS;
        /// <summary>
        /// Default ALL unless /status-messages is given; OnStartup itself only tests it for
        /// ONLYERROR on the settings path, and otherwise passes it on to ElletorSetup.Setup.
        /// </summary>
        private StatusMessageAllow statusMessages = StatusMessageAllow.ALL;
        private Boolean enableOpenVr = false;
        private Boolean statusQuery = false;
        private Boolean setOpenVR = false;

        /// <summary>
        /// Set by SendResult on a background task and polled by ProcessShutdown, which stops
        /// waiting once it is true.
        /// </summary>
        private bool serverClosed = false;

        /// <summary>
        /// Default target when /select is missing or holds an unrecognised value.
        /// </summary>
        private Installer installerType = Installer.SDK;

        /// <summary>
        /// Mode flags filled by ParseArguments; in OnStartup settings outranks delete, which
        /// outranks versions, which outranks the per-target setup.
        /// </summary>
        private bool install = false;
        private bool checkInstall = false;
        private bool settings = false;
        private bool delete = false;
        private bool versions = false;
        
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // Parsing happens before the main window is created, so /help and an odd argument
            // count end the process first; conversion errors thrown here are outside the try block
            // below.
            ParseArguments(e);

            var window = new MainWindow();
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.Show();

            try
            {
                // The settings path does not look at /select or the other flags. Its error boxes
                // appear only under ONLYERROR and only for the three codes below; other results
                // pass through silently.
                if (settings)
                {
                    exitCode = (int)VrgRuntimeSettings.OpenRuntimeSettings();

                    if (statusMessages == StatusMessageAllow.ONLYERROR)
                    {
                        // These boxes are non-modal, so OnStartup keeps going; while one is open
                        // the window count is above one and shutdown waits for its Closed handler.
                        switch (exitCode)
                        {
                            case (int)InstallationStatus.FAILINITSDK:
                                VRGMessageBox.Show("SDK initialization has failed.", "SDK not initialized", MessageBoxButton.OK, MessageBoxImage.Error);
                                break;
                            case (int)InstallationStatus.FAILLOADDLL:
                                VRGMessageBox.Show("SDK Dll failed to load.", "SDK dll not loaded", MessageBoxButton.OK, MessageBoxImage.Error);
                                break;
                            case (int)InstallationStatus.FAILSHOWSETTINGS:
                                VRGMessageBox.Show("Cannot display settings window.", "Runtime settings", MessageBoxButton.OK, MessageBoxImage.Error);
                                break;
                        }
                    }
                }else
                {
                    if (delete)
                    {
                        // Delete acts on installerType, and its result is final for this run.
                        exitCode = (int)new ElletorSetup().Delete(installerType);
                    }
                    else if (versions)
                    {
                        // No work is done here; the version strings are gathered later in
                        // SendRenbeDexResult.
                        exitCode = (int)InstallationStatus.VERSIONS;
                    }
                    else if (installerType == Installer.OPENXR)
                    {
                        // OpenXR first runs the SDK setup. If that returns NEEDSUPDATE (6), the
                        // code stays 6 and the OpenXR step is skipped; any other result, e.g.
                        // SUCCESS, is replaced by the OpenXR step's result.
                        exitCode = (int)new ElletorSetup().Setup(Installer.SDK, enableOpenVr, statusMessages, statusQuery, setOpenVR, install, checkInstall);
                        if (exitCode != (int)InstallationStatus.NEEDSUPDATE)
                        {
                            exitCode = (int)new ElletorSetup().Setup(installerType, enableOpenVr, statusMessages, statusQuery, setOpenVR, install, checkInstall);
                        }
                    }
                    else if (installerType == Installer.SOM_AUDIO)
                    {
                        // Audio starts at UNSPECIFIEDERROR (21), so with neither /check-install
                        // nor /install the result is 21. When both are set, the install outcome (0
                        // or 3) overwrites the check outcome.
                        exitCode = (int)InstallationStatus.UNSPECIFIEDERROR;
                        if (checkInstall)
                        {
                            if (AudioDriverName.NeedsUpdate())
                                exitCode = (int)InstallationStatus.NEEDSUPDATE;
                            else
                                exitCode = (int)InstallationStatus.SUCCESS;
                        }
                        
                        if (install)
                        {
                            if(AudioDriverName.Update()) 
                                exitCode = (int)InstallationStatus.SUCCESS;                                
                            else
                                exitCode = (int)InstallationStatus.INSTALLFAILURE;                                
                        }
                    }
                    else
                    {
                        // Every other target, including the default SDK, goes straight to Setup
                        // with all parsed flags.
                        exitCode = (int)new ElletorSetup().Setup(installerType, enableOpenVr, statusMessages, statusQuery, setOpenVR, install, checkInstall);
                    }
                }

                
                
            }catch(Exception)
            {
                // Any exception from the paths above becomes UNSPECIFIEDERROR (21), and that code
                // is still reported below.
                exitCode = (int)InstallationStatus.UNSPECIFIEDERROR;               
            }

            // Reporting runs off the UI thread, so ProcessShutdown can poll serverClosed while it
            // works.
            Task.Factory.StartNew(() => {
                SendResult();
            });
            // If shutdown proceeds now, this blocks the UI thread for up to about 4 seconds.
            ProcessShutdown(exitCode);
        }

        /// <summary>
        /// Attached to the Closed event of each non-modal box from VRGMessageBox, so shutdown is
        /// retried with the current exitCode after a box closes.
        /// </summary>
        public void AnyWindow_Closed(object sender, EventArgs e)
        {
            ProcessShutdown(exitCode);
        }

        /// <summary>
        /// A window counts when its type's namespace string contains that of
        /// Application.MainWindow's type. For example, if that were RenbeDex, VRGMessageBoxWindow
        /// in RenbeDex.Graphics would count.
        /// </summary>
        private int GetOpenedWindowsCount()
        {
            var count = 0;
            foreach(Window win in Current.Windows)
            {
                if (win.GetType().Namespace.Contains(MainWindow.GetType().Namespace))
                {
                    count++;
                }
            }
            return count;
        }

        private void ProcessShutdown(int exit)
        {
            // Shuts down only when exactly one counted window remains. With more open, nothing
            // happens, and a later Closed event must call this again.
            if (GetOpenedWindowsCount() == 1)
            {
                int timeToWait = 4;
                // Polls once a second: timeToWait 4 allows at most four 1000 ms sleeps, about 4 s,
                // and the loop exits early once SendResult sets serverClosed.
                while(!serverClosed && timeToWait-- > 0)
                {
                    Thread.Sleep(1000);
                }

                Current.Shutdown(exit);
            }
        }
               
        private void ParseArguments(StartupEventArgs e)
        {
            var args = e.Args;
            // /help is found anywhere in the arguments and is checked before the pair count. Its
            // box is shown modally, then Environment.Exit ends the process without the normal
            // shutdown path.
            if (Array.IndexOf(args, "/help") != -1)
            {
                VRGMessageBox.Show("Possible arguments:\r\n" +
                    InstallationParameters.SELECT + " (sdk/openvr/openxr/dev/svc, default sdk) select installation / setter type\r\n" +
                    InstallationParameters.INSTALL + " (true/false, default false) installs selected\r\n" +
                    InstallationParameters.DELETE + " (true/false, default false) removes selected\r\n" +
                    InstallationParameters.ENABLE + " (true/false, default false) if OpenVR should be enabled\r\n" +
                    InstallationParameters.STATUSMESSAGES + " (0-4, default 0) if status messages should be displayed (0 - all messages, 1 - only success, 2 - only errors, 3 - no messages)\r\n" +
                    InstallationParameters.STATUSQUERY + " (true/false, default false) if set to true it will show if OpenVR needs update and nothing will be set.\r\n" +
                    InstallationParameters.SETOPENVR + " (true/false, default false) if set to true it will set OpenVR to value set as `enable` parameter.\r\n\r\n" +
                    "Return values:\r\n" +
                    "0 - Success\r\n" +
                    "1 - Steam is not present\r\n" +
                    "2 - SteamVR is not present\r\n" +
                    "3 - OpenVR installation failed\r\n" +
                    "4 - Shut down Steam to continue\r\n" +
                    "5 - Cannot setup SteamVR Require HMD attribute\r\n" +
                    "6 - OpenVR needs update\r\n" +
                    "7 - OpenVR disabled\r\n" +
                    "8 - OpenVR enabled\r\n", "HELP", MessageBoxButton.OK);

                System.Environment.Exit((int)InstallationStatus.STEAMNOTPRESENT);
                return;
            }

            // Arguments must come as key/value pairs, e.g. /select openxr /install true is 4
            // entries; an odd count shows an error and ends the process.
            if (args.Length % 2 != 0)
            {
                VRGMessageBox.Show("Invalid arguments count. Expected /key value arguments.", "Setup error", MessageBoxButton.OK, MessageBoxImage.Error);
                System.Environment.Exit((int)InstallationStatus.STEAMNOTPRESENT);
                return;
            }

            var dictionary = new Dictionary<string, string>();
            for (int i = 0; i < args.Length; i += 2)
            {
                // Keys are case-sensitive, and unknown keys are kept but never read. A repeated
                // key makes Dictionary.Add throw ArgumentException.
                dictionary.Add(args[i], args[i + 1]);
            }

            if (dictionary.ContainsKey(InstallationParameters.ENABLE))
            {
                // Convert.ToBoolean accepts true or false in any letter case and throws
                // FormatException for other text such as 1 or yes.
                enableOpenVr = Convert.ToBoolean(dictionary[InstallationParameters.ENABLE]);
            }

            if (dictionary.ContainsKey(InstallationParameters.STATUSMESSAGES))
            {
                // The integer is cast without a range check, so a value like 5 is kept even though
                // it names no StatusMessageAllow member; non-numeric text throws FormatException.
                statusMessages = (StatusMessageAllow)Convert.ToInt32(dictionary[InstallationParameters.STATUSMESSAGES]);
            }

            if (dictionary.ContainsKey(InstallationParameters.STATUSQUERY))
            {
                statusQuery = Convert.ToBoolean(dictionary[InstallationParameters.STATUSQUERY]);
            }

            if (dictionary.ContainsKey(InstallationParameters.SETOPENVR))
            {
                setOpenVR = Convert.ToBoolean(dictionary[InstallationParameters.SETOPENVR]);
            }

            if (dictionary.ContainsKey(InstallationParameters.SELECT))
            {
                var selected = Convert.ToString(dictionary[InstallationParameters.SELECT]);
                // The value is matched after lowering, so OpenXR and openxr both select OPENXR;
                // any other value keeps the previous installerType.
                switch (selected.ToLower())
                {
                    case "sdk":
                        installerType = Installer.SDK;
                        break;
                    case "openvr":
                        installerType = Installer.OPENVR;
                        break;
                    case "openxr":
                        installerType = Installer.OPENXR;
                        break;
                    case "sdk-dev":
                        installerType = Installer.SDK_DEV;
                        break;
                    case "svc":
                        installerType = Installer.SVC;
                        break;
                    case "audio":
                        installerType = Installer.SOM_AUDIO;
                        break;
                }
            }

            if (dictionary.ContainsKey(InstallationParameters.INSTALL))
            {
                install = Convert.ToBoolean(dictionary[InstallationParameters.INSTALL]);
            }

            if (dictionary.ContainsKey(InstallationParameters.CHECKINSTALL))
            {
                checkInstall = Convert.ToBoolean(dictionary[InstallationParameters.CHECKINSTALL]);
            }

            if (dictionary.ContainsKey(InstallationParameters.SETTINGS))
            {
                settings = Convert.ToBoolean(dictionary[InstallationParameters.SETTINGS]);
            }

            if (dictionary.ContainsKey(InstallationParameters.DELETE))
            {
                delete = Convert.ToBoolean(dictionary[InstallationParameters.DELETE]);
            }
            if (dictionary.ContainsKey(InstallationParameters.VERSIONS))
            {
                versions = Convert.ToBoolean(dictionary[InstallationParameters.VERSIONS]);
            }
        }
        protected void SendResult()
        {
            // The code goes to standard output first, whether or not the Server exchange below
            // finishes.
            Console.WriteLine("RESULT:" + exitCode.ToString());
            Task t1 = Task.Run(() => SendRenbeDexResult(exitCode));
            // Waits at most 4 seconds; serverClosed is set either way, so ProcessShutdown's poll
            // ends.
            if (!t1.Wait(TimeSpan.FromSeconds(4)))
                Console.WriteLine("Timeout on interprocess comunication via namedpipes.");
            serverClosed = true;
        }

        protected override void OnExit(ExitEventArgs e)
        {
            // Sets the process exit code to the final exitCode, whatever value was passed to
            // Shutdown.
            e.ApplicationExitCode = exitCode;
        }

        protected void SendRenbeDexResult(int exitCode)
        {
            // The message is RESULT:<code> plus comma-prefixed fields. For example, /check-install
            // true with /select sdk returning 6 gives RESULT:6,VER-RUNTIME:<version>.
            Server.Create("RenbeDex", 3000);
            var message = "";
            // A check or status query adds one version field for the selected target; for other
            // targets the message gets only the bare comma.
            if ( checkInstall || statusQuery )             
            {
                message += ",";
                switch (installerType)
                {
                    case Installer.OPENVR  : message += "VER-OPENVR:" + Versions.OpenVR();
                    break;
                    case Installer.OPENXR  : message += "VER-OPENXR:" + Versions.Runtime();
                    break;
                    case Installer.SDK     : message += "VER-RUNTIME:" + Versions.Runtime();
                    break;
                    case Installer.SVC     : message += "VER-SERVICE:" + Versions.Service();
                    break;
                }
            }
            else if ( versions )                                             
            {
                // Reached only when neither /check-install nor /status-query is true. All four
                // strings go into one message and are also printed to the console.
                var openvr = Versions.OpenVR();
                var openxr = Versions.OpenXR();
                var runtime = Versions.Runtime();
                var service = Versions.Service();

                message = ",VER-OPENVR:" + openvr + ",VER-OPENXR:" + openxr + ",VER-RUNTIME:" + runtime + ",VER-SERVICE:" + service;

                Console.WriteLine("OpenVR: " + openvr);
                Console.WriteLine("OpenXR: " + openxr);
                Console.WriteLine("Runtime: " + runtime);
                Console.WriteLine("Service: " + service);
            }
            // The message is queued after Create and before StopCommunication, with a 100 ms pause
            // between queueing and stopping.
            Server.AddToQueue("RESULT:" + exitCode.ToString() + message);
            Thread.Sleep(100);
            Server.StopCommunication();
        }
    }
}

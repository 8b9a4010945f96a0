/*
 * Runs the program as a Windows service that hosts RemoteNotificationService. Before the service
 * starts, it registers two process-wide handlers. One finds assemblies the runtime can't resolve
 * on its own, looking in the program's folder under Program Files. The other logs any unhandled
 * exception through NLog.
 */
using System;
using System.ServiceProcess;
using System.Reflection;
using System.IO;
using NLog;

namespace RemoteNotification.Service {
  static class Program {
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() {
      // Registered before the service is built, so a dependency of RemoteNotificationService that
      // fails to load normally can still be found by the handler below.
      AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_ResolveHandler);
      AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

      ServiceBase[] ServicesToRun;
      ServicesToRun = new ServiceBase[] 
			{ 
				new RemoteNotificationService()
			};
      // Blocks while the service control manager runs the service.
      ServiceBase.Run(ServicesToRun);
    }

    static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e) {
      Logger logger = LogManager.GetCurrentClassLogger();
      logger.ErrorException("Unhandled Exception: ", (Exception)e.ExceptionObject);
    }

    private static Assembly CurrentDomain_ResolveHandler(object sender, ResolveEventArgs args) {
      String assembly;
      String path = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)+"\\Remote Notification\\";
      // Keeps only the simple name before the first comma, so "NLog, Version=..., Culture=neutral"
      // becomes "NLog.dll" under Program Files\Remote Notification\.
      int i = args.Name.IndexOf(",");
      if (i >= 0) {
        assembly = args.Name.Substring(0, i);
      } else {
        assembly = args.Name;
      }
      assembly += ".dll";

      if (File.Exists(path+assembly)) {
        return Assembly.LoadFrom(path+assembly);
      } else {
        // Null tells the runtime this handler found nothing, so the original load failure goes
        // ahead.
        return null;
      }
    }
  }
}

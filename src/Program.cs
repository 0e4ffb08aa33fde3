/*
 * Starts the package manager GUI, whose executable path is read from the 64-bit local-machine
 * registry, and passes it this process's command line minus the first argument. Any failure is
 * shown in a message box on the default desktop.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Diagnostics;
using System.Windows;

namespace NationalInstruments.PackageManagement
{
    class Program
    {
        static void Main()
        {
            try
            {
                // A missing key or value yields null, which still goes to Process.Start inside the
                // try.
                var npmPath = GetPackageManagerPath();
                var arguments = GetCommandLineArguments();
                Process.Start(npmPath, arguments);
            }
            catch (Exception ex)
            {
                var message = ex.ToString();
                var caption = ex.GetType().Name;
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        internal static string GetPackageManagerPath()
        {
            var subKey = Path.Combine("SOFTWARE", "National Instruments", "NI Package Manager", "CurrentVersion");
            // Registry64 reads the 64-bit view even when this process runs as 32-bit.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            using (var npmKey = baseKey.OpenSubKey(subKey))
                return npmKey?.GetValue("GUIExecutableFullPath")?.ToString();
        }

        internal static string GetCommandLineArguments()
        {
            // https://stackoverflow.com/questions/2265957/how-can-i-get-the-full-command-line-string-for-the-current-process-from-the-comm
            var commandLineArgs = Environment.GetCommandLineArgs();
            // Uses the raw command line so the original quoting survives; for example, "C:\a
            // b\x.exe" --foo "y z" becomes --foo "y z".
            return Environment.CommandLine
                .TrimStart('\"')    // Remove quote at beginning of first argument (if quotes are used)
                .Substring(commandLineArgs[0].Length)   // Remove first argument
                .TrimStart('\"')    // Remove quote at end of first argument (if quotes are used)
                .TrimStart();       // Remove space between first and second argument
        }
    }
}

/*
 * xUnit tests for Program: one writes a GUI path into a 64-bit HKLM key, expects
 * GetPackageManagerPath to return it, then deletes the key and expects null; the other expects
 * GetCommandLineArguments to equal the process arguments after the first, joined by spaces.
 */
using Microsoft.Win32;
using System;
using System.Linq;
using Xunit;

namespace NationalInstruments.PackageManagement
{
    public class ProgramTests
    {
        [Fact]
        public void PackageManagerPathIsReadFromTheRegistryAndIsNullWithoutTheKey()
        {
            var subKey = @"SOFTWARE\National Instruments\NI Package Manager\CurrentVersion";
            var guiPath = @"C:\PackageManager\GUI.exe";
            // Writing under LocalMachine needs administrator rights, so this test must run
            // elevated.
            using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
            {
                using (var npmKey = baseKey.CreateSubKey(subKey))
                    npmKey.SetValue("GUIExecutableFullPath", guiPath);
                Assert.Equal(guiPath, Program.GetPackageManagerPath());

                // Removing the key covers the missing-key case.
                baseKey.DeleteSubKeyTree(subKey);
                Assert.Null(Program.GetPackageManagerPath());
            }
        }

        [Fact]
        public void CommandLineArgumentsAreTheCommandLineAfterTheFirstArgument()
        {
            var expected = string.Join(" ", Environment.GetCommandLineArgs().Skip(1));
            Assert.Equal(expected, Program.GetCommandLineArguments());
        }
    }
}

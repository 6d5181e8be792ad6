/*
 * Tests the launcher update step: each case writes files into a fresh temp directory, points
 * Program.myPath at it and runs UpdateProcessForWindowsOS, then checks what the directory holds.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace XPatcherV2.Tests
{
    public class UpdateTests
    {
        private static string Run(params string[] files)
        {
            // The trailing separator is needed because later paths are built by plain string
            // concatenation.
            string dir = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
            foreach (string file in files)
            {
                // Only New_Launcher.exe gets a shell script, which creates a marker named after
                // the path it runs as, so "RiseOnlineLauncher.exe.ran" means it ran under the
                // launcher's name.
                File.WriteAllText(dir + file, file == "New_Launcher.exe" ? "#!/bin/sh\ntouch $0.ran" : "old");
                File.SetUnixFileMode(dir + file, UnixFileMode.UserRead | UnixFileMode.UserExecute);
            }
            Program.myPath = dir;
            Program.UpdateProcessForWindowsOS();
            return dir;
        }

        [Fact]
        public void NewLauncherReplacesOldOne()
        {
            foreach (string dir in new[] { Run("RiseOnlineLauncher.exe", "New_Launcher.exe"), Run("New_Launcher.exe") })
            {
                // Polls up to 5000 ms for the marker; two files means only the launcher and its
                // marker remain.
                Assert.True(SpinWait.SpinUntil(() => File.Exists(dir + "RiseOnlineLauncher.exe.ran"), 5000));
                Assert.Equal(2, Directory.GetFiles(dir).Length);
            }
        }

        [Fact]
        public void WithoutNewLauncherNothingChanges()
        {
            string dir = Run("RiseOnlineLauncher.exe");
            Assert.Equal("old", File.ReadAllText(dir + "RiseOnlineLauncher.exe"));
        }
    }
}

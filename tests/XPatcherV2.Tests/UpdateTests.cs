using System.IO;
using Xunit;

namespace XPatcherV2.Tests
{
    public class UpdateTests
    {
        private static string Run(params string[] files)
        {
            string dir = Directory.CreateTempSubdirectory().FullName + Path.DirectorySeparatorChar;
            foreach (string file in files)
                File.WriteAllText(dir + file, file == "New_Launcher.exe" ? "new" : "old");
            Program.myPath = dir;
            Program.UpdateProcessForWindowsOS();
            return dir;
        }

        [Fact]
        public void NewLauncherReplacesOldOne()
        {
            foreach (string dir in new[] { Run("RiseOnlineLauncher.exe", "New_Launcher.exe"), Run("New_Launcher.exe") })
            {
                Assert.Equal(new[] { dir + "RiseOnlineLauncher.exe" }, Directory.GetFiles(dir));
                Assert.Equal("new", File.ReadAllText(dir + "RiseOnlineLauncher.exe"));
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

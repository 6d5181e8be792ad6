/*
 * Waits two seconds, then, in the program's base directory, swaps a replacement launcher
 * executable into the main launcher's file name and starts it. If the replacement file is absent,
 * nothing is changed or started. The old main file is renamed before it is deleted, so its name is
 * free even if the delete fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace XPatcherV2
{
    class Program
    {
        private const string mainFileName = "RiseOnlineLauncher.exe";
        private const string subFileName = "New_Launcher.exe";
        /// <summary>
        /// Must be set before UpdateProcessForWindowsOS runs, since both file paths are built from
        /// it.
        /// </summary>
        public static string myPath;

        public static void UpdateProcessForWindowsOS()
        {
            string mainFileFullPath = string.Format("{0}{1}", myPath, mainFileName);
            string subFileFullPath = string.Format("{0}{1}", myPath, subFileName);

            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = mainFileFullPath;

            if (!File.Exists(subFileFullPath))
            {
                return;
            }

            if (File.Exists(mainFileFullPath))
            {
                Random randGen = new Random();
                // The suffix is a random number from 10000000 to 1999999999, e.g.
                // lnc123456789.tmp.
                string tempMainFilePath = string.Format("{0}\\lnc{1}.tmp", myPath, randGen.Next(10000000, 2000000000));
                File.Move(mainFileFullPath, tempMainFilePath);
                // A failed delete is ignored, so the renamed file may be left behind.
                try { File.Delete(tempMainFilePath); } catch (Exception) { }
            }

            File.Move(subFileFullPath, mainFileFullPath);
            Process.Start(startInfo);
        }

        static void Main(string[] args)
        {
            Thread.Sleep(2000);

            myPath = AppDomain.CurrentDomain.BaseDirectory;

            UpdateProcessForWindowsOS();

            Environment.Exit(0);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using NUnit.Framework;
namespace sAA63.Tests
{
    /// <summary>
    /// Starts the built sAA63.exe as a user does: from a folder of its own that holds the exe, its
    /// libraries and the given sample.xml (none when null), with MONO_IOMAP=all, in a session of
    /// its own, and presses Start. Dispose ends that session by its id.
    /// </summary>
    public class clRun : IDisposable
    {
        public readonly string mDir;
        private readonly Process mProc;

        public clRun(string sampleXml)
        {
            mDir = Path.Combine(Path.GetTempPath(), "sAA63_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(mDir);
            foreach (string f in new[] { "sAA63.exe", "WebDriver.dll", "WebDriver.Support.dll" })
            {
                File.Copy(Path.Combine(TestContext.CurrentContext.TestDirectory, f), Path.Combine(mDir, f));
            }
            if (sampleXml != null)
            {
                File.WriteAllText(Path.Combine(mDir, "sample.xml"), sampleXml);
            }
            ProcessStartInfo psi = new ProcessStartInfo("setsid", "mono sAA63.exe") { WorkingDirectory = mDir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            mProc = Process.Start(psi);
            // The Start button once it is shown, and a click on it; a search that comes back empty
            // (seen after another run's windows closed), or a click that leaves no trace (a log or
            // a driver) within 15 s, is made again.
            for (int i = 0; i < 3 && !Started(); i++)
            {
                string w = Run("timeout", "60 xdotool search --sync --onlyvisible --name ^Start$").Split('\n')[0];
                Thread.Sleep(1000);
                Click(w);
                WaitFor(Started, 15);
            }
        }

        private bool Started()
        {
            return Log() != "" || Processes().Any(p => p.StartsWith("chrom"));
        }

        /// <summary>The day's Log_yy.MM.dd.txt, or "" before the program writes it.</summary>
        public string Log()
        {
            string f = Path.Combine(mDir, "Log_" + DateTime.Now.ToString("yy.MM.dd") + ".txt");
            return File.Exists(f) ? File.ReadAllText(f) : "";
        }

        /// <summary>The id of a window whose name is exactly name, or null.</summary>
        public string FindWindow(string name)
        {
            return Run("xdotool", "search --name .").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault(w => Run("xdotool", "getwindowname " + w).TrimEnd('\n') == name);
        }

        public void Click(string window)
        {
            Run("xdotool", "mousemove --window " + window + " 5 5 click 1");
        }

        /// <summary>The names of the processes left in the program's session.</summary>
        public string[] Processes()
        {
            return Run("ps", "-o comm= -s " + mProc.Id).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public bool HasExited()
        {
            return mProc.HasExited;
        }

        public static bool WaitFor(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Thread.Sleep(250);
            }
            return true;
        }

        public static string Run(string file, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                string s = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return s;
            }
        }

        public void Dispose()
        {
            Run("pkill", "-KILL -s " + mProc.Id);
            Directory.Delete(mDir, true);
        }
    }
}

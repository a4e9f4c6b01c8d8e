/*
 * Runs the Python script kkt_standin.py as a cash register for the tests and points the program's
 * saved port and baud rate at it. The constructor writes any firmware image to a private temporary
 * directory and starts the script. It then blocks until the script's first output line starts with
 * "ready". A background thread then collects every later line, and Printed searches those lines.
 * Dispose stops the script and deletes the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using FenteDor.Properties;

namespace TerminalFAUtility.Tests
{
    /// <summary>
    /// Starts the stand-in cash register (stubs/kkt_standin.py) on a fresh pseudo-terminal and
    /// points the program's saved port at it. What it prints is kept for Printed.
    /// </summary>
    sealed class Device : IDisposable
    {
        readonly Process process;
        /// <summary>
        /// A new GUID in the name gives each Device its own directory, so the port path and
        /// firmware file of one test never meet another's.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "kkt-" + Guid.NewGuid().ToString("N"));
        readonly List<string> printed = new List<string>();

        public Device(byte[] firmware = null)
        {
            Directory.CreateDirectory(dir);
            var port = Path.Combine(dir, "ttyKKT");
            // Both paths are quoted because either the checkout root or the temp path may hold
            // spaces.
            var args = $"\"{Path.Combine(Root, "stubs", "kkt_standin.py")}\" \"{port}\"";

            if (firmware != null)
            {
                File.WriteAllBytes(Path.Combine(dir, "fw.bin"), firmware);
                args += $" --firmware \"{Path.Combine(dir, "fw.bin")}\"";
            }

            process = Process.Start(new ProcessStartInfo("python3", args)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });

            // Blocks until the script writes its first line; a null here means the script ended
            // before it wrote anything.
            var ready = process.StandardOutput.ReadLine();
            if (ready == null || !ready.StartsWith("ready"))
            {
                throw new InvalidOperationException("the stand-in did not start: " + ready);
            }

            // Standard output must keep being read after "ready", or the lines the script prints
            // later would never reach Printed.
            new Thread(() =>
            {
                string line;
                while ((line = process.StandardOutput.ReadLine()) != null)
                {
                    // The reader thread and Printed share this list, so both take the same lock on
                    // it.
                    lock (printed) printed.Add(line);
                }
            }) { IsBackground = true }.Start();

            // These are the settings the forms read when they connect. Setting them last means the
            // port exists before any test can open it.
            Settings.Default.ComPort = port;
            Settings.Default.BaudRate = 115200;
        }

        /// <summary>Whether a printed line holds the text, waiting a little for the output.</summary>
        public bool Printed(string text)
        {
            // Polls up to 20 times, 100 ms apart, so a line printed up to about two seconds late
            // still counts.
            for (int i = 0; i < 20; i++, Thread.Sleep(100))
            {
                lock (printed)
                {
                    if (printed.Exists(l => l.Contains(text))) return true;
                }
            }
            return false;
        }

        public static string Root
        {
            get
            {
                var dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries' directory, one parent at a time, until a
                // directory holding stubs/kkt_standin.py is found.
                while (!File.Exists(Path.Combine(dir, "stubs", "kkt_standin.py")))
                {
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                }
                return dir;
            }
        }

        public void Dispose()
        {
            // The process is killed only if it still runs. WaitForExit then makes sure it has
            // ended before its directory is removed.
            if (!process.HasExited)
            {
                process.Kill();
            }
            process.WaitForExit();
            Directory.Delete(dir, true);
        }
    }
}

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The tests share the program's working folder, its settings files and the serial ports.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VisualStudio2010CVeOnDemand.Tests
{
    /// <summary>
    /// Runs WinForms code on one STA thread and reaches the main form's private members.
    /// </summary>
    static class Ui
    {
        static readonly System.Collections.Concurrent.BlockingCollection<Action> s_work = new System.Collections.Concurrent.BlockingCollection<Action>();

        /// <summary>
        /// Runs the action on the one UI thread that all tests share (Mono serves timers to the thread
        /// that first used WinForms).
        /// </summary>
        public static void Run(Action action)
        {
            lock (s_work)
            {
                if (s_thread == null)
                {
                    s_thread = new Thread(() => { foreach (Action a in s_work.GetConsumingEnumerable()) a(); });
                    s_thread.IsBackground = true;
                    s_thread.SetApartmentState(ApartmentState.STA);
                    s_thread.Start();
                }
            }
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            s_work.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
            done.WaitOne();
            if (error != null)
                throw new Exception("UI thread: " + error.Message, error);
        }

        static Thread s_thread;

        /// <summary>
        /// Pumps messages until the condition holds.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int iTimeoutMs)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < iTimeoutMs)
            {
                Application.DoEvents();
                if (condition())
                    return true;
                Thread.Sleep(20);
            }
            return false;
        }

        public static T Get<T>(object obj, string strName)
        {
            return (T)obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static void Set(object obj, string strName, object value)
        {
            obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(obj, value);
        }

        public static object Call(object obj, string strName, params object[] args)
        {
            return obj.GetType().GetMethod(strName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(obj, args);
        }

        public static string RepoRoot
        {
            get
            {
                string strDir = AppDomain.CurrentDomain.BaseDirectory;
                while (!Directory.Exists(Path.Combine(strDir, "stubs")))
                    strDir = Path.GetDirectoryName(strDir);
                return strDir;
            }
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int iPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return iPort;
        }
    }

    /// <summary>
    /// A helper process whose output is collected: the device stand-in or the local SMTP server.
    /// </summary>
    class Helper : IDisposable
    {
        Process m_process;
        StringBuilder m_output = new StringBuilder();

        public Helper(string strFile, string strArgs, string strReadyText)
        {
            ProcessStartInfo psi = new ProcessStartInfo(strFile, strArgs);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            m_process = Process.Start(psi);
            m_process.OutputDataReceived += (s, e) => { lock (m_output) m_output.AppendLine(e.Data); };
            m_process.ErrorDataReceived += (s, e) => { lock (m_output) m_output.AppendLine(e.Data); };
            m_process.BeginOutputReadLine();
            m_process.BeginErrorReadLine();
            Ui.PumpUntil(() => strReadyText == null || Output.Contains(strReadyText), 10000);
        }

        /// <summary>
        /// The device stand-in on its own port, holding its data in a new state file.
        /// </summary>
        public static Helper Device(string strStateFile, bool bBlank = false)
        {
            return new Helper("python3", "\"" + Path.Combine(Ui.RepoRoot, "stubs/device/cve_device.py") + "\" --port /dev/ttyUSB7 --state \"" +
                              strStateFile + "\"" + (bBlank ? " --blank" : ""), "device");
        }

        /// <summary>
        /// Debian's SMTP server, which prints every message it takes.
        /// </summary>
        public static Helper MailServer(int iPort)
        {
            Helper h = new Helper("/usr/bin/python3", "-u -m aiosmtpd -n -l 127.0.0.1:" + iPort, null);
            Ui.PumpUntil(() => { try { new TcpClient("127.0.0.1", iPort).Close(); return true; } catch (SocketException) { return false; } }, 10000);
            return h;
        }

        public string Output
        {
            get { lock (m_output) return m_output.ToString(); }
        }

        public void Dispose()
        {
            // SIGTERM lets the device stand-in remove its port link before it ends.
            try
            {
                Process.Start("kill", m_process.Id.ToString()).WaitForExit();
                if (!m_process.WaitForExit(5000))
                    m_process.Kill();
            }
            catch (InvalidOperationException) { }
        }
    }
}

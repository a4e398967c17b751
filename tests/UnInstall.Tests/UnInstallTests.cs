/*
 * End-to-end tests run the uninstaller under mono in a fresh temporary root holding an install
 * folder, a home folder and a machine-registry folder. Setup copies the executable and its runtime
 * files, writes dummy add-in files, creates registry keys as directories in mono's file-based
 * registry and writes a data.db to keep or delete. Each test finds the window by exact title,
 * clicks fixed coordinates inside it with xdotool, polls with WaitFor, and then checks what was
 * left on disk. Dispose removes the whole root.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace UnInstall.Tests
{
    /// <summary>
    /// Runs the built UnInstall.exe from a temporary install folder with its own registry and
    /// %APPDATA% (HOME, MONO_REGISTRY_PATH) and clicks its window with xdotool on the test display.
    /// </summary>
    public class UnInstallTests : IDisposable
    {
        /// <summary>
        /// Matched exactly by Window, so it must equal the window's title text character for
        /// character.
        /// </summary>
        const string Title = "zBox cloud attachmentUninstall Program";
        static readonly string[] AddinFiles = { "CommonHelper.dll", "DBHelper.dll", "MelbeNex_2007.dll", "MelbeNex_2007.vsto", "ServerHelper.dll", "Assets/a.png", "x86/SQLite.Interop.dll" };
        /// <summary>
        /// The keys the uninstaller is expected to remove, under both CurrentUser and LocalMachine.
        /// </summary>
        static readonly string[] Keys = { "CurrentUser/software/microsoft/office/outlook/addins/melbenex_2007.outlookaddin",
            "CurrentUser/software/microsoft/windows/currentversion/uninstall/melbenex_2007",
            "CurrentUser/software/microsoft/office/outlook/addins/1outlookaddintest",
            "LocalMachine/software/microsoft/office/outlook/addins/1outlookaddintest" };
        /// <summary>
        /// Unrelated key that must survive the uninstall.
        /// </summary>
        const string OtherKey = "CurrentUser/software/microsoft/office/outlook/addins/other";

        /// <summary>
        /// A new GUID per test instance keeps parallel or leftover runs apart.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "uninstall-" + Guid.NewGuid().ToString("N"));
        string Inst => Path.Combine(root, "inst");
        string Home => Path.Combine(root, "home");
        string Data => Path.Combine(Home, ".config/Evritra/EvritraData");
        /// <summary>
        /// Mono's file registry stores CurrentUser keys under HOME/.mono/registry; the other hive
        /// goes under root/machine, which Start passes as MONO_REGISTRY_PATH.
        /// </summary>
        string Reg(string key) => key.StartsWith("CurrentUser") ? Path.Combine(Home, ".mono/registry", key) : Path.Combine(root, "machine", key);

        public UnInstallTests()
        {
            string built = Path.GetDirectoryName(typeof(UnInstallTests).Assembly.Location);
            Directory.CreateDirectory(Inst);
            // Only the uninstaller, native .so libraries and System.* assemblies are copied, so
            // any other file found in Inst later was created by the test.
            foreach (string f in Directory.GetFiles(built).Where(f => Path.GetFileName(f).StartsWith("UnInstall.exe") || f.EndsWith(".so") || Path.GetFileName(f).StartsWith("System.")))
                File.Copy(f, Path.Combine(Inst, Path.GetFileName(f)));
            foreach (string f in AddinFiles)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(Inst, f)));
                File.WriteAllText(Path.Combine(Inst, f), "x");
            }
            // OtherKey is created with the rest so its survival can be checked.
            foreach (string k in Keys.Append(OtherKey))
                Directory.CreateDirectory(Reg(k));
            Directory.CreateDirectory(Data);
            File.WriteAllText(Path.Combine(Data, "data.db"), "db");
        }

        public void Dispose()
        {
            Directory.Delete(root, true);
        }

        Process Start()
        {
            var psi = new ProcessStartInfo("mono", "UnInstall.exe") { WorkingDirectory = Inst, UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = Home;
            psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Home, ".config");
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(root, "machine");
            // Lets the uninstaller's lower-case and backslash paths resolve on a case-sensitive
            // file system.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            psi.EnvironmentVariables["LANG"] = "en_US.UTF-8";
            return Process.Start(psi);
        }

        static string Xdotool(string args)
        {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            // Standard output is read before WaitForExit so a full pipe cannot block the child.
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output.Trim();
        }

        static void WaitFor(Func<bool> done, string what)
        {
            // Polls up to 150 times at 200 ms, about 30 s, then evaluates done once more for the
            // assertion.
            for (int i = 0; i < 150 && !done(); i++)
                Thread.Sleep(200);
            Assert.True(done(), "timed out waiting for " + what);
        }

        static string Window(string title)
        {
            string id = "";
            // The lambda stores the first id found; an empty first line means no visible window
            // matches yet.
            WaitFor(() => (id = Xdotool("search --onlyvisible --name \"^" + title + "$\"").Split('\n')[0]).Length > 0, title);
            return id;
        }

        static void Click(string window, int x, int y)
        {
            // Coordinates are relative to the window; the short pause lets the pointer settle
            // before the click.
            Xdotool("mousemove --window " + window + " " + x + " " + y + " sleep 0.3 click 1");
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UninstallRemovesAddinFilesKeysOptionallyDataThenItself(bool deleteUserData)
        {
            Process p = Start();
            string w = Window(Title);
            if (deleteUserData)
                Click(w, 48, 242);   // lblDeleteConfig
            Click(w, 450, 376);      // lblOK
            string log = Path.Combine(Data, "OutlookLog/log_UnInstall.txt");
            // The log line is the last sign of the uninstall; waiting for it keeps the Complete
            // click from landing mid-run.
            WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("DeleteDBInfo End"), "the uninstall");
            Thread.Sleep(500);
            Click(w, 570, 376);      // lblCancel, now "Complete"
            // The process exits and then deletes the install folder's files, so the folder is
            // polled until empty.
            WaitFor(() => p.HasExited && Directory.GetFiles(Inst, "*", SearchOption.AllDirectories).Length == 0, "the self-delete of every file");

            Assert.False(Directory.Exists(Path.Combine(Inst, "Assets")));
            Assert.All(Keys, k => Assert.False(Directory.Exists(Reg(k)), k));
            Assert.True(Directory.Exists(Reg(OtherKey)));
            // data.db disappears only when the delete-user-data option was clicked.
            Assert.Equal(!deleteUserData, File.Exists(Path.Combine(Data, "data.db")));
        }

        [Fact]
        public void CancelAsksAndLeavesEverythingInPlace()
        {
            Process p = Start();
            string w = Window(Title);
            Click(w, 570, 376);                         // lblCancel
            // First round: Cancel in the confirmation dialog must leave the uninstaller running.
            Click(Window("System Tip"), 355, 134);      // FrmMsg: Cancel keeps the uninstaller open
            Thread.Sleep(1000);
            Assert.False(p.HasExited);
            Click(w, 570, 376);
            Click(Window("System Tip"), 255, 134);      // FrmMsg: OK quits
            WaitFor(() => p.HasExited, "the exit");

            // Nothing was removed, including the uninstaller itself.
            Assert.All(AddinFiles.Append("UnInstall.exe"), f => Assert.True(File.Exists(Path.Combine(Inst, f)), f));
            Assert.All(Keys, k => Assert.True(Directory.Exists(Reg(k)), k));
            Assert.True(File.Exists(Path.Combine(Data, "data.db")));
        }

        [Fact]
        public void UninstallClosesEveryRunningMailClient()
        {
            string outlook = Path.Combine(root, "OUTLOOK");
            // A copy of sleep named OUTLOOK runs under that process name, so the uninstaller
            // treats both copies as open mail clients.
            File.Copy("/bin/sleep", outlook);
            Process[] clients = { Process.Start(outlook, "120"), Process.Start(outlook, "120") };
            Process p = Start();
            Click(Window(Title), 450, 376);             // lblOK
            Click(Window("System Tip"), 255, 134);      // FrmMsg: OK closes the mail client
            WaitFor(() => clients.All(c => c.HasExited), "every mail client to close");
            WaitFor(() => !Directory.Exists(Reg(Keys[0])), "the uninstall");
            // Killed because this test never clicks Complete, and the process would otherwise keep
            // running.
            p.Kill();
        }

        [Fact]
        public void UninstallRunsOnWhenTheLogCannotBeWritten()
        {
            // A file in the log folder's place makes creating that folder fail.
            File.WriteAllText(Path.Combine(Data, "OutlookLog"), "");   // a file where the log folder belongs
            Process p = Start();
            Click(Window(Title), 450, 376);             // lblOK
            WaitFor(() => p.HasExited || !Directory.Exists(Reg(Keys[0])), "the uninstall");
            // The key was removed while the process kept running, so a log failure does not stop
            // the uninstall.
            Assert.False(p.HasExited);
            p.Kill();
        }

        [Fact]
        public void SetLogPathWritesLogTxt()
        {
            // logpath is static, so it is restored in finally to keep later tests on their own
            // path.
            string saved = CommonHelper.LoggerManager.logpath;
            CommonHelper.LoggerManager.Instance.SetLogPath(root);
            try
            {
                CommonHelper.LoggerManager.Instance.Create(CommonHelper.Enum.LayerEnum.Test, "UnInstallTests").Debugs("line");
                // The log is written to log.txt in a subfolder of the path given to SetLogPath.
                Assert.EndsWith("line", File.ReadAllText(Path.Combine(root, "EvritraApp", "log.txt")).Trim());
            }
            finally
            {
                CommonHelper.LoggerManager.logpath = saved;
            }
        }
    }
}

/*
 * Runs ThisAddIn inside the tests' Outlook ApplicationClass the way an Office host does: Start
 * stores an account and server settings in SQLiteHelper.Instance, Launch opens a fresh mail store
 * and calls the four IEntryPoint steps in order, and Start then waits until the add-in has
 * answered its login. The tests create and send mail and then poll with WaitFor, because the
 * add-in uploads attachments and asks its questions on other threads. Attached files are written
 * with random bytes under one temporary folder. Dispose shuts the add-in down, but the database is
 * shared by all tests, so Start overwrites the stored user and settings each time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DBHelper;
using DBHelper.Model;
using GarleTix;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace GarleTix.Tests
{
    /// <summary>
    /// The add-in as the Outlook stand-in hosts it (start-up lifecycle, ItemSend), against the cloud storage
    /// stand-in on 127.0.0.1 with its test account; settings database and logs in a temporary folder.
    /// </summary>
    public partial class AddInTests : IDisposable
    {
        private const string Server = "http://127.0.0.1/";
        /// <summary>
        /// Static, so every test of the run shares one folder; the static constructor points
        /// XDG_CONFIG_HOME at it before any test starts the add-in.
        /// </summary>
        private static readonly string Data = Path.Combine(Path.GetTempPath(), "garletix-tests-" + Guid.NewGuid().ToString("N"));
        private Outlook.ApplicationClass app;
        private IEntryPoint addIn;

        static AddInTests()
        {
            // %APPDATA% (settings database, logs, upload cache) on Mono
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Data);
        }

        /// <summary>
        /// Plays both host roles: GetService hands out only the IHostItemProvider, which is itself,
        /// and null for anything else, and GetHostObject returns the application whatever type and
        /// cookie are asked for, which is all OutlookAddIn.Initialize uses.
        /// </summary>
        private sealed class Host : IServiceProvider, IHostItemProvider
        {
            private readonly object application;
            public Host(object application) { this.application = application; }
            public object GetService(Type serviceType) { return serviceType == typeof(IHostItemProvider) ? this : null; }
            public object GetHostObject(Type primaryType, string primaryCookie) { return application; }
        }

        /// <summary>
        /// RibbonReadOnlyCollection has only a protected constructor, so this empty subclass exists
        /// to make one; it enumerates the ribbons the last Initialize created.
        /// </summary>
        private sealed class Ribbons : RibbonReadOnlyCollection
        {
        }

        /// <summary>Saves the account and settings, then starts the add-in as the host does and waits for the login answer.</summary>
        private void Start(string password, double minSize = 5, double maxSize = -1, bool fileType = false, string fileFilter = "")
        {
            SQLiteHelper db = SQLiteHelper.Instance;
            db.CreateUser();
            db.CreateAdvancedSetting();
            // The insert-or-update by ID keeps one settings row across tests, set to no proxy and
            // the local server.
            var settings = new AdvancedSettingModel { ProxyMethod = AdvancedSettingModel.ProxyMethodType.NoUseProxy, ServerAddress = Server };
            if (db.IsExistAdvancedSetting(settings.ID)) { db.UpdataAdvancedSetting(settings); } else { db.InsertAdvancedSetting(settings); }
            var user = new UserModel
            {
                UserName = "test@example.com", PassWord = password, AttachmentType = true, FanWei = true, FileType = fileType, FileFilter = fileFilter,
                MinAttchmentSize = minSize, MaxAttchmentSize = maxSize, IsLastLoginStatus = true, LastLoginTime = DateTime.Now, ShareFile = "", ValidTimeInt = 1,
            };
            // The user is overwritten on every start, so each test gets its own password and size
            // rules.
            if (db.IsExistUser(user.UserName) != null) { db.Updata(user); } else { db.Insert(user); }

            // Taken before Launch, so the wait below is met only by a login answer from this start
            // and not by a time a previous test left in the static.
            DateTime started = DateTime.Now;
            Launch(Path.Combine(Data, "store-" + Guid.NewGuid().ToString("N")));
            Assert.True(WaitFor(() => CommonConfigure.BefortLoginDateTime >= started), "no login answer");
        }

        /// <summary>Starts Outlook on this mail store and the add-in in it, as the host does.</summary>
        private void Launch(string store)
        {
            SynchronizationContext.SetSynchronizationContext(null);
            // A new store path per call gives each test an empty mail store; BackupTests
            // relaunches on app.StorePath to keep its mail.
            app = new Outlook.ApplicationClass(store, "14.0.0.0");
            addIn = new ThisAddIn();
            // The host's order: Initialize hands over the host and creates the ribbons,
            // FinishInitialization raises Startup and then each ribbon's Load.
            addIn.Initialize(new Host(app));
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();
        }

        public void Dispose()
        {
            // addIn stays null if the test failed before Launch.
            if (addIn != null) { addIn.OnShutdown(); }
        }

        private static bool WaitFor(Func<bool> done, int seconds = 30)
        {
            // Checks every 100 ms until the deadline; a timeout gives false so the caller's Assert
            // can name what did not happen.
            for (DateTime end = DateTime.Now.AddSeconds(seconds); DateTime.Now < end; Thread.Sleep(100))
            {
                if (done()) { return true; }
            }
            return false;
        }

        private static RibbonButton[] AwaitButtons()
        {
            // Searches every button of every group of every tab of every ribbon for the name
            // AwaitButton; the startup test expects two.
            return (from r in new Ribbons() from t in r.Tabs from g in t.Groups from b in g.Items.OfType<RibbonButton>() where b.Name == "AwaitButton" select b).ToArray();
        }

        private Outlook.MailItem NewMail(string html, params string[] files)
        {
            var mail = (Outlook.MailItem)app.CreateItem(Outlook.OlItemType.olMailItem);
            mail.To = "friend@example.com";
            mail.Subject = "Report";
            // Puts the given HTML just before the last </body> of the new mail's body, so it ends
            // up inside the body.
            mail.HTMLBody = mail.HTMLBody.Insert(mail.HTMLBody.LastIndexOf("</body>"), html);
            foreach (string file in files) { mail.Attachments.Add(file); }
            return mail;
        }

        private static string NewFile(string name, int size)
        {
            // A folder of its own per file lets the attachment keep exactly the given name.
            string path = Path.Combine(Data, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            var bytes = new byte[size];
            // Seeding with the size makes the bytes repeatable, and the download test compares
            // them byte for byte.
            new Random(size).NextBytes(bytes);
            File.WriteAllBytes(path, bytes);
            return path;
        }

        private Outlook.MAPIFolder Sent { get { return app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail); } }

        [Theory]
        [InlineData("Test1234", true)]
        [InlineData("wrong-password", false)]
        public void StartupLogsInWithTheSavedAccountAndEnablesTheRibbons(string password, bool loggedIn)
        {
            Start(password);

            Assert.Equal(loggedIn, ThisAddIn.IsLogin);
            // The buttons exist whether or not the login succeeded; only Enabled follows it.
            Assert.Equal(2, AwaitButtons().Length);
            Assert.All(AwaitButtons(), b => Assert.Equal(loggedIn, b.Enabled));
            if (loggedIn)
            {
                Assert.True(WaitFor(() => ThisAddIn.CurrentUserJson != null && ThisAddIn.CurrentAccountJson != null), "no user and account info");
                Assert.Equal("test@example.com", ThisAddIn.CurrentUserJson.Email);
            }
        }

        [Fact]
        public void SendUploadsTheLargeAttachmentAndPutsItsDownloadLinkInTheMail()
        {
            Start("Test1234");
            // 6 × 1024 × 1024 bytes is over the minimum of 5 that Start saves by default and the
            // 100-byte file is under it, so only the first is uploaded.
            string big = NewFile("big.bin", 6 * 1024 * 1024), small = NewFile("small.txt", 100);
            Outlook.MailItem mail = NewMail("<p>see links</p>", big, small);

            mail.Send();

            Assert.True(WaitFor(() => mail.Parent == Sent, 60), "the mail was not sent");
            // Only the test's own .txt and .bin names are compared, and big.bin must be gone from
            // them.
            Assert.Equal(new[] { "small.txt" }, mail.Attachments.Cast<Outlook.Attachment>().Select(a => a.DisplayName).Where(n => n.EndsWith(".txt") || n.EndsWith(".bin")));
            // 6,291,456 bytes divided by 1,048,576 gives the 6.00MB shown after the link.
            Match link = Regex.Match(mail.HTMLBody, "<a href='([^']*/download/[^']*)'>big\\.bin</a> \\(6\\.00MB\\)");
            Assert.True(link.Success, mail.HTMLBody);
            Assert.Contains("有效期：" + DateTime.Now.AddDays(7).ToString("yyyy-MM-dd"), mail.HTMLBody); // 一周, the saved link validity
            var download = (HttpWebRequest)WebRequest.Create(link.Groups[1].Value);
            download.KeepAlive = false;
            using (WebResponse response = download.GetResponse())
            using (var bytes = new MemoryStream())
            {
                response.GetResponseStream().CopyTo(bytes);
                Assert.Equal(File.ReadAllBytes(big), bytes.ToArray());
            }
        }

        [Fact]
        public void SendOverTheQuotaAsksAndNoSavesTheMailToDrafts()
        {
            Start("Test1234");
            string huge = Path.Combine(Data, Guid.NewGuid().ToString("N") + ".bin");
            // 65 × 1024 × 1024 bytes, made by SetLength alone so no content is written.
            using (var stream = File.Create(huge)) { stream.SetLength(65 * 1024 * 1024); }
            Outlook.MailItem mail = NewMail("<p>too big</p>", huge);

            mail.Send();

            // No keeps the mail: it goes to Drafts with its attachment still on it.
            Answer(DialogResult.No);
            Assert.True(WaitFor(() => mail.Parent == app.Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDrafts)), "the mail was not saved to Drafts");
            Assert.Equal(1, mail.Attachments.Count);
        }

        [Fact]
        public void AFailedUploadAsksWhileTheOtherUploadsGoOnAndOkRetriesIt()
        {
            // A minimum of 0 puts both files in the upload rules, so the failing copy is the only
            // reason to ask.
            Start("Test1234", 0);
            // the copy saved for the upload (a Guid before the name) is too long a file name, so that upload fails
            string failing = NewFile(string.Concat(Enumerable.Repeat("季度报告", 20)), 1000), big = NewFile("big.bin", 2 * 1024 * 1024);
            Outlook.MailItem mail = NewMail("<p>see links</p>", failing, big);

            mail.Send();

            Form retry = null;
            Assert.True(WaitFor(() => (retry = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "提示")) != null), "no question");
            // While the first question is still open, big.bin's upload must finish and its
            // attachment be removed.
            Assert.True(WaitFor(() => mail.Attachments.Cast<Outlook.Attachment>().All(a => a.DisplayName != "big.bin")), "the other upload waited for the answer");
            retry.Invoke(new Action(() => retry.DialogResult = DialogResult.OK));
            Form again = Answer(DialogResult.Cancel, f => f != retry); // the retry failed again and asks again
            Answer(DialogResult.Yes, f => f != again);                 // send with the failed one as an ordinary attachment
            Assert.True(WaitFor(() => mail.Parent == Sent), "the mail was not sent");
            Assert.Contains(Path.GetFileName(failing), mail.Attachments.Cast<Outlook.Attachment>().Select(a => a.DisplayName));
        }

        /// <summary>
        /// Each case breaks one rule for the 2 MB file: it is under a minimum of 5, over a maximum
        /// of 1, a .bin with FileType on and .bin in the filter, or a cid: image in the body.
        /// </summary>
        [Theory]
        [InlineData("", 5, -1, false, "")]                  // under the minimum size
        [InlineData("", 0, 1, false, "")]                   // over the maximum size
        [InlineData("", 0, -1, true, ".doc,.bin")]          // excluded type
        [InlineData("<img src=\"cid:big.bin\">", 0, -1, false, "")] // inline in the body
        public void AttachmentsOutsideTheRulesStayOnTheMail(string html, double min, double max, bool fileType, string filter)
        {
            Start("Test1234", min, max, fileType, filter);
            string big = NewFile("big.bin", 2 * 1024 * 1024);
            Outlook.MailItem mail = NewMail(html, big);

            mail.Send();

            // Checked at once, with no wait: a mail the add-in does not hold reaches Sent within
            // Send itself.
            Assert.True(mail.Parent == Sent, "the mail was held");
            Assert.Contains("big.bin", mail.Attachments.Cast<Outlook.Attachment>().Select(a => a.DisplayName));
        }
    }
}

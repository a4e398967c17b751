using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DBHelper;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

// The add-in keeps its state in statics (ThisAddIn, AutoTransferMail, LDServerApi): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarleTix.Tests
{
    /// <summary>
    /// The add-in's other jobs as the Outlook stand-in hosts it: backup of received attachments (NewMailEx),
    /// unsent mail kept over a restart (Quit, MAPILogonComplete), the keep-alive timer and the share block on a new mail.
    /// </summary>
    public partial class AddInTests
    {
        /// <summary>Starts with auto-transfer off and turns it on after the login's own walk of the Inbox, so that walk and NewMailEx do not race.</summary>
        private void StartWithAutoTransfer()
        {
            ThisAddIn.CurrentUserJson = null;
            Start("Test1234");
            Assert.True(WaitFor(() => ThisAddIn.CurrentUserJson != null), "no user info");
            // mail received in the second of the watermark (an earlier test's last backup) counts as backed up already
            Assert.True(WaitFor(() => DateTime.Now >= ThisAddIn.CurrentRecordMailModel.UploadLastMailTime.AddSeconds(1)), "the watermark is ahead");
            ThisAddIn.CurrentUserModel.AutoTransfer = true;
        }

        private void Deliver(string subject, params string[] files)
        {
            var mail = new Outlook.MailItemClass(app, "sender@example.com", "test@example.com", subject, "<html><body><p>" + subject + "</p></body></html>");
            foreach (string file in files) { mail.Attachments.Add(file); }
            app.Deliver(mail);
        }

        /// <summary>Names of the files in a folder of the test account on the cloud storage stand-in.</summary>
        private static List<string> CloudFiles(string folder)
        {
            string login = Request("POST /v2/user/login HTTP/1.0\r\nContent-Type: application/x-www-form-urlencoded", "user_slug=email:test@example.com&password=Test1234");
            string cookie = System.Text.RegularExpressions.Regex.Match(login, "Set-Cookie: ([^;\r\n]*)").Groups[1].Value;
            string reply = Request("GET /v2/metadata/databox" + folder + " HTTP/1.0\r\nCookie: " + cookie, "");
            string json = reply.Substring(reply.IndexOf("\r\n\r\n") + 4);
            return Newtonsoft.Json.Linq.JObject.Parse(json)["content"].Select(c => Path.GetFileName((string)c["path"])).ToList();
        }

        /// <summary>One request over a plain socket, closed after the reply: Mono's WebClient waits on its thread pool, which the add-in's aborted threads can leave without a worker.</summary>
        private static string Request(string head, string body)
        {
            using (var tcp = new System.Net.Sockets.TcpClient("127.0.0.1", 80))
            {
                byte[] bytes = System.Text.Encoding.UTF8.GetBytes(head + "\r\nHost: 127.0.0.1\r\nContent-Length: " + System.Text.Encoding.UTF8.GetByteCount(body) + "\r\n\r\n" + body);
                tcp.GetStream().Write(bytes, 0, bytes.Length);
                return new StreamReader(tcp.GetStream(), System.Text.Encoding.UTF8).ReadToEnd();
            }
        }

        /// <summary>Answers the message box with this text in its window title; the box runs on another thread.</summary>
        private static Form Answer(DialogResult result, Func<Form, bool> which = null)
        {
            Form box = null;
            Assert.True(WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "提示" && (which == null || which(f)))) != null), "no question");
            box.Invoke(new Action(() => box.DialogResult = result));
            return box;
        }

        [Fact]
        public void ReceivedAttachmentsAreBackedUpAndMoveTheWatermark()
        {
            StartWithAutoTransfer();
            string one = NewFile("one-" + Guid.NewGuid().ToString("N") + ".bin", 300 * 1024), two = NewFile("two-" + Guid.NewGuid().ToString("N") + ".txt", 1000);

            Deliver("Backup one", one);
            Deliver("Backup two", two);

            Assert.True(WaitFor(() => SQLiteHelper.Instance.LastRecordMail().UploadLastMailName == "Backup two"), "the watermark did not move");
            Assert.Contains(Path.GetFileName(one), CloudFiles("/outlookMailBackupFolder"));
            Assert.Contains(Path.GetFileName(two), CloudFiles("/outlookMailBackupFolder"));
            // the walk of the Inbox after a login queues nothing that is backed up already
            ThisAddIn.AutoUploadAttachment();
            Assert.Empty(ThisAddIn.AwaitAutoUploadMailList);
        }

        [Fact]
        public void AMailWhoseAttachmentFailsDoesNotStopTheBackupOfLaterMail()
        {
            StartWithAutoTransfer();
            // the copy saved for the upload (a Guid before the name) is too long a file name, so that upload fails
            string failing = NewFile(string.Concat(Enumerable.Repeat("季度报告", 20)), 1000), later = NewFile("later-" + Guid.NewGuid().ToString("N") + ".txt", 1000);

            Deliver("Fails", failing);
            Deliver("Later", later);

            Assert.True(WaitFor(() => SQLiteHelper.Instance.LastRecordMail().UploadLastMailName == "Later"), "the later mail was not backed up");
            Assert.Contains(Path.GetFileName(later), CloudFiles("/outlookMailBackupFolder"));
        }

        [Fact]
        public void QuitWithAMailWaitingForItsUploadKeepsItInDraftsAndTheNextStartReopensIt()
        {
            Start("Test1234");
            string huge = Path.Combine(Data, Guid.NewGuid().ToString("N") + ".bin");
            using (var stream = File.Create(huge)) { stream.SetLength(65 * 1024 * 1024); }
            Outlook.MailItem mail = NewMail("<p>pending</p>", huge);
            mail.Send();
            Form overQuota = null;
            Assert.True(WaitFor(() => (overQuota = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == "提示")) != null), "the mail is not waiting");

            var quit = new Thread(() => app.Quit());
            quit.Start();
            Answer(DialogResult.OK, f => f != overQuota);
            quit.Join();
            overQuota.Invoke(new Action(() => overQuota.DialogResult = DialogResult.No));

            Assert.True(SQLiteHelper.Instance.LastRecordDraftBox().IsTipDraftBox);
            Assert.Equal(new[] { "Report" }, SQLiteHelper.Instance.AllDraftBoxMail().Select(m => m.MailSubject));

            // the next start of Outlook on the same mail store
            addIn.OnShutdown();
            Launch(app.StorePath);
            var shown = new List<string>();
            app.Inspectors.NewInspector += inspector => shown.Add(((Outlook.MailItem)inspector.CurrentItem).Subject);
            var logon = new Thread(() => app.RaiseMAPILogonComplete());
            logon.Start();
            Answer(DialogResult.Yes);
            logon.Join();

            Assert.Equal(new[] { "Report" }, shown);
            Assert.False(SQLiteHelper.Instance.LastRecordDraftBox().IsTipDraftBox);
        }

        [Fact]
        public void TheKeepAliveTimerRefreshesTheUserInfo()
        {
            Start("Test1234");
            Assert.True(WaitFor(() => ThisAddIn.CurrentUserJson != null), "no user info");
            ThisAddIn.CurrentUserJson = null;
            var timer = (System.Timers.Timer)typeof(ThisAddIn).GetField("SessionTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(addIn);
            Assert.Equal(15 * 60 * 1000, timer.Interval);

            timer.Interval = 100;

            Assert.True(WaitFor(() => ThisAddIn.CurrentUserJson != null), "the user info was not refreshed");
        }

        [Theory]
        [InlineData(false, true)]
        [InlineData(true, false)]
        public void ANewMailOpensWithTheShareBlockButADraftDoesNot(bool draft, bool block)
        {
            Start("Test1234");
            var mail = (Outlook.MailItem)app.CreateItem(Outlook.OlItemType.olMailItem);
            if (draft) { mail.Save(); }

            mail.Display(false);

            Assert.Equal(block, mail.HTMLBody.Contains("id='EvritraDiv'"));
            mail.GetInspector.Close(Outlook.OlInspectorClose.olDiscard);
        }
    }
}

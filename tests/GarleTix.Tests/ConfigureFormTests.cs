/*
 * Drives the add-in's settings window through its real controls and checks what each action leaves
 * in the SQLite user and advanced-setting rows, in ThisAddIn's static state and in LDServerApi's
 * host and proxy. Each test calls Start, then WithSettings opens the window over
 * ThisAddIn.CurrentUserModel, runs the test body and closes and disposes the window even when an
 * assertion throws. Server replies come back on other threads, so waits go through Pumped, which
 * runs Application.DoEvents before every check so the window's handlers run on the test thread.
 * Drop-down picks and label clicks are raised through protected handlers by reflection, because
 * setting a property or calling a public method does not raise them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BralaRa.NetControls.Contols;
using DBHelper;
using DBHelper.Model;
using MelbeNex;
using ServerHelper;
using Xunit;

namespace GarleTix.Tests
{
    /// <summary>
    /// The settings window (EvritraConfigureForm) over the add-in started as the host does, clicked as a user
    /// would; its server answers come back on worker threads, so the test thread pumps the window's messages.
    /// </summary>
    public partial class AddInTests
    {
        /// <summary>
        /// The window under test, read by Find; the logout test's worker thread also reassigns it
        /// to the window a later launch opens.
        /// </summary>
        private EvritraConfigureForm settings;

        /// <summary>
        /// UseAddInFolder runs before the constructor so the window finds its Assets folder, and
        /// InitConfigureForm runs before Show so the controls already hold the saved account when
        /// the test body starts.
        /// </summary>
        private void WithSettings(Action job)
        {
            UseAddInFolder();
            settings = new EvritraConfigureForm();
            settings.InitConfigureForm(ThisAddIn.CurrentUserModel);
            settings.Show();
            try { job(); }
            finally { settings.Close(); settings.Dispose(); }
        }

        private static void UseAddInFolder()
        {
            // The windows read Assets\ beside the add-in (the AppDomain's base folder); under the console
            // runner that is the runner's folder, so Mono's base folder is pointed at the one the build filled.
            var setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain) as AppDomainSetup;
            // When the runtime has no such non-public property, the lookup yields null and the
            // base folder is left as it is.
            if (setup != null) { setup.ApplicationBase = Path.GetDirectoryName(typeof(ThisAddIn).Assembly.Location); }
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches every nested control, not just top-level ones, and takes the first match; a
            // name with no match throws IndexOutOfRangeException, and a control of another type
            // throws InvalidCastException.
            return (T)settings.Controls.Find(name, true)[0];
        }

        private static bool Pumped(Func<bool> done)
        {
            // Returns whatever WaitFor returns; the message pump runs before each evaluation of
            // done, so replies posted to the window are handled between checks.
            return WaitFor(() => { Application.DoEvents(); return done(); });
        }

        /// <summary>What a user's pick in a drop-down raises.</summary>
        private void Pick(string comboBox, string item)
        {
            var box = Find<ComboBox>(comboBox);
            box.SelectedItem = item;
            // Setting SelectedItem alone does not raise SelectionChangeCommitted, which the window
            // listens to, so the protected raiser is invoked directly.
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void LoginInTheSettingsWindowSavesTheAccountShowsItsInfoAndEnablesTheRibbons()
        {
            // The add-in starts with "wrong-password"; the test types Test1234 itself, so the
            // saved row must afterwards hold the typed password.
            Start("wrong-password");
            WithSettings(() =>
            {
                Find<Control>("PassWordTextBox").Text = "Test1234";
                Find<Button>("AccountButton").PerformClick();

                // Both the static flag and the account label must show the login, since the label
                // is filled by a later reply than the one that sets IsLogin.
                Assert.True(Pumped(() => ThisAddIn.IsLogin && Find<Label>("userlb").Text == "test@example.com"), "not logged in");
                Assert.Equal("Test1234", SQLiteHelper.Instance.IsExistUser("test@example.com").PassWord);
                Assert.All(AwaitButtons(), b => Assert.True(b.Enabled));
                Assert.True(Find<Button>("TabAttachmentButton").Enabled);
            });
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessage()
        {
            Start("wrong-password");
            WithSettings(() =>
            {
                string shown = null;
                // A modal message box would block the thread that shows it, so Answer runs on its
                // own thread with DialogResult.OK; its predicate copies the box's private
                // msgbox_text field into shown and holds once that text is non-null.
                var answer = new Thread(() => Answer(DialogResult.OK, box => (shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)) != null));
                answer.Start();
                Find<Button>("AccountButton").PerformClick();

                // Waits for the answering thread to end while pumping, so the window can receive
                // the refusal and raise the box.
                Assert.True(Pumped(() => !answer.IsAlive), "no message");
                Assert.Equal("用户名或密码错误", shown);
                Assert.False(ThisAddIn.IsLogin);
            });
        }

        [Fact]
        public void ApplySavesTheAttachmentSettingsToTheUsersRow()
        {
            Start("Test1234");
            WithSettings(() =>
            {
                // Picking "20 MB" is expected to save MinAttchmentSize 20, and picking "一个月" to
                // save ValidTimeInt 3.
                Pick("MinCbox", "20 MB");
                Pick("ValidTimeCBox", "一个月");
                Find<Button>("SetButton").PerformClick();

                UserModel saved = SQLiteHelper.Instance.IsExistUser("test@example.com");
                Assert.Equal(20, saved.MinAttchmentSize);
                Assert.Equal(3, saved.ValidTimeInt);
                // Apply also updates the in-memory model the add-in uses, not only the database
                // row; afterwards nothing differs from the saved settings, so the button is
                // disabled again.
                Assert.Equal(20, ThisAddIn.CurrentUserModel.MinAttchmentSize);
                Assert.False(Find<Button>("SetButton").Enabled);
            });
        }

        [Fact]
        public void AFileFilterTypedOverAnEmptySavedOneCanBeApplied()
        {
            Start("Test1234"); // saved filter ""
            WithSettings(() =>
            {
                Find<Control>("FileTB").Text = ".zip";
                // Typing alone must enable Apply, because ".zip" differs from the empty saved
                // filter.
                Assert.True(Find<Button>("SetButton").Enabled, "apply stays disabled");
                Find<Button>("SetButton").PerformClick();

                Assert.Equal(".zip", SQLiteHelper.Instance.IsExistUser("test@example.com").FileFilter);
            });
        }

        [Theory]
        [InlineData("20 MB", true)]
        [InlineData("5 MB", false)] // the saved limit
        public void ApplyIsEnabledOnlyWhileSomethingDiffersFromTheSavedSettings(string limit, bool enabled)
        {
            Start("Test1234");
            WithSettings(() =>
            {
                // Moving away to 50 MB and then back checks that the button state is decided by
                // comparing with the saved value: returning to 5 MB disables it even though two
                // changes were made, while 20 MB keeps it enabled.
                Pick("MinCbox", "50 MB");
                Pick("MinCbox", limit);

                Assert.Equal(enabled, Find<Button>("SetButton").Enabled);
            });
        }

        [Fact]
        public void OpeningTheSettingsWindowKeepsTheSavedServerAddress()
        {
            Start("Test1234");
            // Opening and closing the window without any action must leave both the static host
            // and the saved row at Server.
            WithSettings(() => { });

            Assert.Equal(Server, LDServerApi.HOST);
            Assert.Equal(Server, SQLiteHelper.Instance.LastAdvancedSetting().ServerAddress);
        }

        [Fact]
        public void StartSettingsSavesAndAppliesTheServerAddress()
        {
            Start("wrong-password");
            WithSettings(() =>
            {
                Find<Button>("TabFuWuQiButton").PerformClick();
                Find<Control>("EvritraServerAddressTB").Text = "http://127.0.0.1";
                Find<Button>("StartRenZhengBtn").PerformClick();

                // After Start, the row holds the typed address, while LDServerApi.HOST still
                // equals Server at this point, and the Start button is disabled.
                Assert.Equal("http://127.0.0.1", SQLiteHelper.Instance.LastAdvancedSetting().ServerAddress);
                Assert.Equal(Server, LDServerApi.HOST);
                Assert.False(Find<Button>("StartRenZhengBtn").Enabled);
            });
        }

        [Fact]
        public void RestoreDefaultFillsTheDefaultServerUntilItIsStarted()
        {
            Start("wrong-password");
            WithSettings(() =>
            {
                Find<Button>("TabFuWuQiButton").PerformClick();
                Find<Button>("RestoreDefaultButton").PerformClick();

                // Restore only fills the text box and enables Start; nothing is saved, so after
                // the window closes the row still holds Server.
                Assert.Equal("https://box.cloudstore.example/", Find<Control>("EvritraServerAddressTB").Text);
                Assert.True(Find<Button>("StartRenZhengBtn").Enabled);
            });

            Assert.Equal(Server, SQLiteHelper.Instance.LastAdvancedSetting().ServerAddress);
        }

        [Fact]
        public void ALoginsSpinnerFrameIsReleasedWhenTheNextFrameReplacesIt()
        {
            Start("Test1234");
            WithSettings(() =>
            {
                var spinner = Find<PictureBox>("LoginPic");
                Image first = null;
                for (int i = 0; i < 2; i++)
                {
                    Find<Button>("TabZhanghaoButton").PerformClick();
                    Find<Button>("logoutBT").PerformClick();
                    Find<Button>("AccountButton").PerformClick();
                    // The ?? keeps only the frame seen after the first login click.
                    first = first ?? spinner.Image;
                    Assert.True(Pumped(() => ThisAddIn.IsLogin), "not logged in");
                }

                Assert.NotSame(first, spinner.Image);
                // Reading Width on a disposed GDI+ image throws ArgumentException, so the throw
                // shows the first frame was disposed when it was replaced.
                Assert.Throws<ArgumentException>(() => first.Width);
            });
        }

        [Fact]
        public void ManualProxyIsSavedAndAppliedToTheRequests()
        {
            Start("Test1234");
            WithSettings(() =>
            {
                Find<Button>("TabDaiLiButton").PerformClick();
                Find<RadioButton>("ManualProxyRB").PerformClick();
                Find<Control>("ProxyAddressTB").Text = "127.0.0.1";
                Find<Control>("ProxyPortTB").Text = "3128";
                Find<Button>("SetButton").PerformClick();
            });

            AdvancedSettingModel saved = SQLiteHelper.Instance.LastAdvancedSetting();
            Assert.Equal(AdvancedSettingModel.ProxyMethodType.ManualSetting, saved.ProxyMethod);
            Assert.Equal("3128", saved.ProxyPort);
            Assert.Equal(new Uri("http://127.0.0.1:3128"), ((WebProxy)LDServerApi.WEBPROXY).Address);
        }

        [Fact]
        public void LogoutMarksTheAccountLoggedOutAndTheNextStartStaysLoggedOut()
        {
            Start("Test1234");
            WithSettings(() =>
            {
                Find<Button>("TabZhanghaoButton").PerformClick();
                Find<Button>("logoutBT").PerformClick();

                Assert.False(ThisAddIn.IsLogin);
                Assert.False(SQLiteHelper.Instance.IsExistUser("test@example.com").IsLastLoginStatus);
                Assert.All(AwaitButtons(), b => Assert.False(b.Enabled));
                Assert.False(Find<Button>("TabAttachmentButton").Enabled);
            });

            // the next start sends no login and opens the settings window logged out, where the user logs in again
            addIn.OnShutdown();
            bool loggedOut = false;
            // This thread finds the window the next launch opens among Application.OpenForms and
            // works it through Invoke, since the window belongs to the thread that created it;
            // loggedOut is read before any typing.
            var user = new Thread(() =>
            {
                Assert.True(WaitFor(() => (settings = Application.OpenForms.OfType<EvritraConfigureForm>().FirstOrDefault()) != null));
                settings.Invoke(new Action(() =>
                {
                    loggedOut = ThisAddIn.CurrentUserModel == null && AwaitButtons().All(b => !b.Enabled) && Find<Button>("AccountButton").Visible;
                    Find<Control>("UserTextBox").Text = "test@example.com";
                    Find<Control>("PassWordTextBox").Text = "Test1234";
                    Find<Button>("AccountButton").PerformClick();
                }));
                WaitFor(() => ThisAddIn.IsLogin);
                settings.Invoke(new Action(settings.Close));
            });
            user.Start();
            Launch(app.StorePath);
            Assert.True(loggedOut, "logged in again at the start");

            // and the start after that login logs in by itself
            addIn.OnShutdown();
            // Reset so the wait below can only succeed through a fresh login at this launch.
            ThisAddIn.IsLogin = false;
            Launch(app.StorePath);
            Assert.True(WaitFor(() => ThisAddIn.IsLogin), "no login at the start after a login");
        }

        [Fact]
        public void UploadRowsRemovedOrClearedFromTheWaitingListAreReleased()
        {
            UseAddInFolder();
            using (var list = new ListViewEx())
            {
                var done = new ListViewItemEx { ImagePath = "a.doc", FileName = "a.doc", Tag = "1" };
                var waiting = new ListViewItemEx { ImagePath = "b.doc", FileName = "b.doc", Tag = "2" };
                var cancelled = new ListViewItemEx { ImagePath = "c.doc", FileName = "c.doc", Tag = "3" };
                list.AddItem(0, done);
                list.AddItem(1, waiting);
                // Rows are keyed 0, 1 and the cancelled row's hash code; they are then removed by
                // file name, by instance and by clearing, and each way must dispose the row.
                list.AddItem(cancelled.GetHashCode(), cancelled);

                list.RemoveItemAtName("a.doc");
                list.RemoveItem(cancelled);
                Assert.True(done.IsDisposed && cancelled.IsDisposed, "removed row kept");
                list.ClearItem();
                Assert.True(waiting.IsDisposed, "cleared row kept");
            }
        }

        [Fact]
        public void AnUploadRowGivenANewFileReleasesItsEarlierIcon()
        {
            // Setting ImagePath loads an icon into the row's ImageBox, which reads the same Assets
            // folder as the windows.
            UseAddInFolder();
            using (var row = new ListViewItemEx { ImagePath = "a.doc" })
            {
                Image first = ((PictureBox)row.Controls.Find("ImageBox", true)[0]).Image;
                // Switching from a .doc icon to a .pdf icon must dispose the image shown before.
                row.ImagePath = "a.pdf";

                Assert.Throws<ArgumentException>(() => first.Width);
            }
        }

        [Fact]
        public void CheckForUpdatesShowsTheTipOfTheNewerVersion()
        {
            string versionUrl = Path.Combine(Data, "Evritra", "EvritraData", "VersionUrl.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(versionUrl));
            // VersionUrl.xml is copied from the GarleTix project, five folders above the add-in
            // assembly, into the Evritra data folder, and deleted in the finally block whether or
            // not the test passes.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(ThisAddIn).Assembly.Location), "../../../../../GarleTix/VersionUrl.xml"), versionUrl, true);
            try
            {
                Start("wrong-password");
                WithSettings(() =>
                {
                    // Label has no PerformClick, so its protected OnClick is invoked to act like a
                    // click on the update link.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Label>("UpdateLB"), new object[] { EventArgs.Empty });

                    Assert.True(Pumped(() => ThisAddIn.updataTipForm.Visible), "no update tip");
                    ThisAddIn.updataTipForm.Close();
                });
            }
            finally { File.Delete(versionUrl); }
        }
    }
}

/*
 * Runs SQLiteHelper against a database file of its own for each test: xUnit builds a new
 * test-class object per test, whose constructor creates every table and whose Dispose deletes the
 * file. The tests store and read back users, the advanced-settings row, the received-mail
 * watermark and the records of unsent drafts. Several of them pin down which stored row counts as
 * the last one, what an empty table gives, and that times keep their full tick precision.
 */
using System;
using System.IO;
using DBHelper;
using DBHelper.Model;
using Xunit;

namespace DBHelper.Tests
{
    /// <summary>
    /// SQLiteHelper as ThisAddIn (start, login, quit) and EvritraConfigureForm (login, save settings) use it, on a temporary database.
    /// </summary>
    public class SQLiteHelperTests : IDisposable
    {
        /// <summary>
        /// A Guid in the name keeps this file apart from the file of any other test object.
        /// </summary>
        private readonly string path = Path.Combine(Path.GetTempPath(), "dbhelper-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly SQLiteHelper SqlHelper;

        public SQLiteHelperTests()
        {
            SqlHelper = new SQLiteHelper(path);
            CreateTables();
        }

        public void Dispose()
        {
            File.Delete(path);
        }

        // ThisAddIn.SetLogAndSQLPath, at every start
        private void CreateTables()
        {
            SqlHelper.CreateRecordMail();
            SqlHelper.CreateRecordDraftBox();
            SqlHelper.CreateDraftBoxMail();
            SqlHelper.CreateUser();
            SqlHelper.CreateTip();
            SqlHelper.CreateAdvancedSetting();
        }

        /// <summary>
        /// Fills every setting with a fixed value so a read-back can be checked field by field: 0.5
        /// and -1 show that fractional and negative sizes survive, and SendMailTip and FileType
        /// differ so a mixed-up column would show.
        /// </summary>
        private static UserModel NewUser(string name, DateTime lastLogin)
        {
            // as EvritraConfigureForm.ServerApi_BeginGetLoginInfoEvent creates it
            return new UserModel
            {
                UserName = name, PassWord = "pw-" + name, AttachmentType = true, MinAttchmentSize = 0.5, MaxAttchmentSize = -1,
                LastLoginTime = lastLogin, SendMailTip = true, FileType = false, FileFilter = "用逗号分开(例如:.doc,.xls)",
                FanWei = true, IsLastLoginStatus = true, ShareFile = "/outlook_CloudAttachments",
            };
        }

        [Fact]
        public void UsersAreSavedAndTheLastLoginIsTheCurrentUser()
        {
            // Before any insert LastUser gives null rather than a default user.
            Assert.Null(SqlHelper.LastUser());
            DateTime t = new DateTime(2024, 5, 1, 8, 0, 0);
            // alice is inserted first but logged in an hour later (09:00 against bob's 08:00), so
            // LastUser must choose by LastLoginTime, not by insertion order.
            SqlHelper.Insert(NewUser("alice", t.AddHours(1)));
            SqlHelper.Insert(NewUser("bob", t));
            // A second round of creates, as at each start, must leave the two stored users in
            // place; every check below reads them.
            CreateTables();

            UserModel last = SqlHelper.LastUser();
            Assert.Equal("alice", last.UserName);
            Assert.Equal(0.5, last.MinAttchmentSize);
            Assert.Equal(-1, last.MaxAttchmentSize);
            Assert.True(last.SendMailTip);
            Assert.False(last.FileType);
            Assert.Equal(2, SqlHelper.AllUser().Count);
            // IsExistUser returns the stored user or null; below it loads bob before he is
            // changed.
            Assert.Null(SqlHelper.IsExistUser("carol"));

            UserModel bob = SqlHelper.IsExistUser("bob");
            bob.PassWord = "new";
            bob.LastLoginTime = t.AddHours(2);
            bob.ValidTimeInt = 3;
            // Updata changes only bob's row: his 10:00 login now makes him the last user, while
            // alice keeps pw-alice.
            SqlHelper.Updata(bob);

            last = SqlHelper.LastUser();
            Assert.Equal("bob", last.UserName);
            Assert.Equal("new", last.PassWord);
            Assert.Equal(t.AddHours(2), last.LastLoginTime);
            Assert.Equal(3, last.ValidTimeInt);
            Assert.Equal("pw-alice", SqlHelper.IsExistUser("alice").PassWord);
        }

        [Fact]
        public void NoStoredSettingsGiveTheDefaultRow()
        {
            // With an empty table LastAdvancedSetting still returns a model, one whose ID is not
            // stored yet, carrying the defaults checked below.
            AdvancedSettingModel model = SqlHelper.LastAdvancedSetting();
            Assert.False(SqlHelper.IsExistAdvancedSetting(model.ID));
            Assert.Equal(AdvancedSettingModel.ProxyMethodType.UseSystemSetting, model.ProxyMethod);
            Assert.EndsWith("/", model.ServerAddress);
            Assert.Equal("", model.CertificationAddress);
            Assert.False(model.UseCertification);
            // An unknown tip name likewise gives a model with NextNoTip false rather than null.
            Assert.False(SqlHelper.FindTipModel("FirstTipForm").NextNoTip);
        }

        // The form saves the proxy method; ThisAddIn.InitLDServerAPIProxy applies what is read back.
        [Theory]
        [InlineData(AdvancedSettingModel.ProxyMethodType.NoUseProxy)]
        [InlineData(AdvancedSettingModel.ProxyMethodType.UseSystemSetting)]
        [InlineData(AdvancedSettingModel.ProxyMethodType.ManualSetting)]
        public void SettingsSavedByTheFormAreWhatTheAddInApplies(AdvancedSettingModel.ProxyMethodType saved)
        {
            // EvritraConfigureForm.OKButton_Click_DaiLi_Fuwuqi
            AdvancedSettingModel current = SqlHelper.LastAdvancedSetting();
            AdvancedSettingModel advancedsettingmodel = new AdvancedSettingModel();
            current.CopyTo(advancedsettingmodel);
            advancedsettingmodel.ServerAddress = "http://127.0.0.1/";
            advancedsettingmodel.ProxyMethod = AdvancedSettingModel.ProxyMethodType.ManualSetting;
            advancedsettingmodel.ProxyAddress = "proxy.local";
            advancedsettingmodel.ProxyPort = "3128";
            // On an empty table this first save takes the insert branch, since the default model's
            // ID is not stored, as the previous test shows.
            if (SqlHelper.IsExistAdvancedSetting(advancedsettingmodel.ID)) { SqlHelper.UpdataAdvancedSetting(advancedsettingmodel); }
            else { SqlHelper.InsertAdvancedSetting(advancedsettingmodel); }

            advancedsettingmodel.ProxyMethod = saved;
            advancedsettingmodel.UseCompanyUser = true;
            Assert.True(SqlHelper.IsExistAdvancedSetting(advancedsettingmodel.ID));
            // The second save of the same object updates the row by ID, so the read-back shows
            // saved while ServerAddress and ProxyPort from the first save are kept.
            SqlHelper.UpdataAdvancedSetting(advancedsettingmodel);

            AdvancedSettingModel read = SqlHelper.LastAdvancedSetting();
            Assert.Equal(saved, read.ProxyMethod);
            Assert.Equal("http://127.0.0.1/", read.ServerAddress);
            Assert.Equal("3128", read.ProxyPort);
            Assert.True(read.UseCompanyUser);
        }

        [Fact]
        public void RecordMailWatermarkIsKept()
        {
            // ThisAddIn_Startup, then AutoTransferMail after a fully backed-up mail
            Assert.Null(SqlHelper.LastRecordMail());
            RecordMailModel record = new RecordMailModel();
            // The watermark row is inserted empty and then updated, the order the add-in uses at
            // start and after a backup.
            SqlHelper.InsertRecordMail(record);
            // 123 ms plus 4567 ticks puts the time at 09:30:15.1234567, finer than a millisecond,
            // so the equality below holds only if the stored value keeps every tick.
            DateTime received = new DateTime(2024, 5, 1, 9, 30, 15, 123).AddTicks(4567);
            record.UploadLastMailName = "报价单";
            record.UploadLastMailTime = received;
            SqlHelper.UpdataRecordMail(record);

            RecordMailModel read = SqlHelper.LastRecordMail();
            Assert.Equal("报价单", read.UploadLastMailName);
            Assert.Equal(received, read.UploadLastMailTime);
        }

        [Fact]
        public void DraftBoxMailsAreRecordedOnQuitAndClearedNextTime()
        {
            // ThisAddIn.applicaitonevent_Quit, then Application_MAPILogonComplete/GetDraftBoxMail
            DateTime created = new DateTime(2024, 5, 2, 10, 0, 0).AddTicks(1);
            Assert.Null(SqlHelper.LastRecordDraftBox());
            SqlHelper.InsertDraftBoxMail(new DraftBoxMailModel { MailSubject = "a", MailCreateTime = created });
            // An empty subject is stored like any other.
            SqlHelper.InsertDraftBoxMail(new DraftBoxMailModel { MailSubject = "", MailCreateTime = created.AddMinutes(1) });
            SqlHelper.InsertRecordDraftBox(new RecordDraftBoxModel { ID = 1, IsTipDraftBox = true });

            RecordDraftBoxModel record = SqlHelper.LastRecordDraftBox();
            Assert.True(record.IsTipDraftBox);
            var mails = SqlHelper.AllDraftBoxMail();
            Assert.Equal(2, mails.Count);
            // mails[0] is both the first inserted and the earlier created, so either could set the
            // order.
            Assert.Equal("a", mails[0].MailSubject);
            Assert.Equal(created, mails[0].MailCreateTime);

            record.IsTipDraftBox = false;
            SqlHelper.UpdataRecordDraftBox(record);
            // Clearing the flag and deleting the mails leaves the record row itself, which
            // LastRecordDraftBox still returns.
            SqlHelper.DeleteAllDraftBoxMail();
            Assert.False(SqlHelper.LastRecordDraftBox().IsTipDraftBox);
            Assert.Empty(SqlHelper.AllDraftBoxMail());
        }
    }
}

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DBHelper.Model;
using Mono.Data.Sqlite;

namespace DBHelper
{
    /// <summary>
    /// SQLite数据库操作：用户、高级设置、邮件记录、提示信息、草稿箱记录
    /// </summary>
    public class SQLiteHelper
    {
        private static SQLiteHelper instance;
        private static readonly object lockobj = new object();

        public static SQLiteHelper Instance
        {
            get
            {
                lock (lockobj)
                {
                    if (instance == null)
                    {
                        instance = new SQLiteHelper(DBUtils.instance.MelbeNexDBPath);
                    }
                    return instance;
                }
            }
        }

        private readonly string connectionString;

        public SQLiteHelper(string dbPath)
        {
            connectionString = "Data Source=" + dbPath + ";Version=3;";
        }

        #region 建表（不存在时创建）

        public void CreateRecordMail()
        {
            Execute("CREATE TABLE IF NOT EXISTS RecordMail (ID INTEGER PRIMARY KEY AUTOINCREMENT, UploadLastMailName TEXT, UploadLastMailTime INTEGER)");
        }

        public void CreateRecordDraftBox()
        {
            Execute("CREATE TABLE IF NOT EXISTS RecordDraftBox (ID INTEGER PRIMARY KEY, IsTipDraftBox INTEGER)");
        }

        public void CreateDraftBoxMail()
        {
            Execute("CREATE TABLE IF NOT EXISTS DraftBoxMail (ID INTEGER PRIMARY KEY AUTOINCREMENT, MailSubject TEXT, MailCreateTime INTEGER)");
        }

        public void CreateUser()
        {
            Execute("CREATE TABLE IF NOT EXISTS UserInfo (UserName TEXT PRIMARY KEY, PassWord TEXT, AttachmentType INTEGER, AutoTransfer INTEGER, FanWei INTEGER, "
                + "FileType INTEGER, FileFilter TEXT, MinAttchmentSize REAL, MaxAttchmentSize REAL, IsLastLoginStatus INTEGER, LastLoginTime INTEGER, "
                + "SendMailTip INTEGER, ShareFile TEXT, ValidTimeInt INTEGER)");
        }

        public void CreateTip()
        {
            Execute("CREATE TABLE IF NOT EXISTS Tip (Name TEXT PRIMARY KEY, NextNoTip INTEGER)");
        }

        public void CreateAdvancedSetting()
        {
            Execute("CREATE TABLE IF NOT EXISTS AdvancedSetting (ID INTEGER PRIMARY KEY, ProxyMethod INTEGER, ProxyInternet INTEGER, ProxyAddress TEXT, ProxyPort TEXT, "
                + "ProxyCheckPassword INTEGER, ProxyUser TEXT, ProxyPassword TEXT, ServerAddress TEXT, UseCertification INTEGER, CertificationAddress TEXT, UseCompanyUser INTEGER)");
        }

        #endregion

        #region 用户

        /// <summary>
        /// 最后登录的用户，没有时返回null
        /// </summary>
        public UserModel LastUser()
        {
            return Query("SELECT * FROM UserInfo ORDER BY LastLoginTime DESC LIMIT 1", null, ToUser).FirstOrDefault();
        }

        public List<UserModel> AllUser()
        {
            return Query("SELECT * FROM UserInfo", null, ToUser);
        }

        /// <summary>
        /// 按用户名查询，不存在时返回null
        /// </summary>
        public UserModel IsExistUser(string userName)
        {
            return Query("SELECT * FROM UserInfo WHERE UserName = @UserName", Values("UserName", userName), ToUser).FirstOrDefault();
        }

        public void Insert(UserModel model)
        {
            InsertRow("UserInfo", UserValues(model));
        }

        public void Updata(UserModel model)
        {
            UpdateRow("UserInfo", UserValues(model), "UserName");
        }

        private static Dictionary<string, object> UserValues(UserModel model)
        {
            return new Dictionary<string, object>
            {
                { "UserName", model.UserName },
                { "PassWord", model.PassWord },
                { "AttachmentType", model.AttachmentType },
                { "AutoTransfer", model.AutoTransfer },
                { "FanWei", model.FanWei },
                { "FileType", model.FileType },
                { "FileFilter", model.FileFilter },
                { "MinAttchmentSize", model.MinAttchmentSize },
                { "MaxAttchmentSize", model.MaxAttchmentSize },
                { "IsLastLoginStatus", model.IsLastLoginStatus },
                { "LastLoginTime", model.LastLoginTime.Ticks },
                { "SendMailTip", model.SendMailTip },
                { "ShareFile", model.ShareFile },
                { "ValidTimeInt", model.ValidTimeInt },
            };
        }

        private static UserModel ToUser(IDataRecord r)
        {
            return new UserModel
            {
                UserName = Text(r, "UserName"),
                PassWord = Text(r, "PassWord"),
                AttachmentType = Bool(r, "AttachmentType"),
                AutoTransfer = Bool(r, "AutoTransfer"),
                FanWei = Bool(r, "FanWei"),
                FileType = Bool(r, "FileType"),
                FileFilter = Text(r, "FileFilter"),
                MinAttchmentSize = Convert.ToDouble(r["MinAttchmentSize"]),
                MaxAttchmentSize = Convert.ToDouble(r["MaxAttchmentSize"]),
                IsLastLoginStatus = Bool(r, "IsLastLoginStatus"),
                LastLoginTime = Time(r, "LastLoginTime"),
                SendMailTip = Bool(r, "SendMailTip"),
                ShareFile = Text(r, "ShareFile"),
                ValidTimeInt = Convert.ToInt32(r["ValidTimeInt"]),
            };
        }

        #endregion

        #region 高级设置

        /// <summary>
        /// 最后保存的高级设置，没有时返回默认设置
        /// </summary>
        public AdvancedSettingModel LastAdvancedSetting()
        {
            return Query("SELECT * FROM AdvancedSetting ORDER BY ID DESC LIMIT 1", null, ToAdvancedSetting).FirstOrDefault() ?? new AdvancedSettingModel();
        }

        public bool IsExistAdvancedSetting(int id)
        {
            return Query("SELECT ID FROM AdvancedSetting WHERE ID = @ID", Values("ID", id), r => true).Count > 0;
        }

        public void InsertAdvancedSetting(AdvancedSettingModel model)
        {
            InsertRow("AdvancedSetting", AdvancedSettingValues(model));
        }

        public void UpdataAdvancedSetting(AdvancedSettingModel model)
        {
            UpdateRow("AdvancedSetting", AdvancedSettingValues(model), "ID");
        }

        private static Dictionary<string, object> AdvancedSettingValues(AdvancedSettingModel model)
        {
            return new Dictionary<string, object>
            {
                { "ID", model.ID },
                { "ProxyMethod", (int)model.ProxyMethod },
                { "ProxyInternet", (int)model.ProxyInternet },
                { "ProxyAddress", model.ProxyAddress },
                { "ProxyPort", model.ProxyPort },
                { "ProxyCheckPassword", model.ProxyCheckPassword },
                { "ProxyUser", model.ProxyUser },
                { "ProxyPassword", model.ProxyPassword },
                { "ServerAddress", model.ServerAddress },
                { "UseCertification", model.UseCertification },
                { "CertificationAddress", model.CertificationAddress },
                { "UseCompanyUser", model.UseCompanyUser },
            };
        }

        private static AdvancedSettingModel ToAdvancedSetting(IDataRecord r)
        {
            return new AdvancedSettingModel
            {
                ID = Convert.ToInt32(r["ID"]),
                ProxyMethod = (AdvancedSettingModel.ProxyMethodType)Convert.ToInt32(r["ProxyMethod"]),
                ProxyInternet = (AdvancedSettingModel.ProxyInternetType)Convert.ToInt32(r["ProxyInternet"]),
                ProxyAddress = Text(r, "ProxyAddress"),
                ProxyPort = Text(r, "ProxyPort"),
                ProxyCheckPassword = Bool(r, "ProxyCheckPassword"),
                ProxyUser = Text(r, "ProxyUser"),
                ProxyPassword = Text(r, "ProxyPassword"),
                ServerAddress = Text(r, "ServerAddress"),
                UseCertification = Bool(r, "UseCertification"),
                CertificationAddress = Text(r, "CertificationAddress"),
                UseCompanyUser = Bool(r, "UseCompanyUser"),
            };
        }

        #endregion

        #region 邮件记录

        /// <summary>
        /// 最后的邮件记录，没有时返回null
        /// </summary>
        public RecordMailModel LastRecordMail()
        {
            return Query("SELECT * FROM RecordMail ORDER BY ID DESC LIMIT 1", null, r => new RecordMailModel
            {
                UploadLastMailName = Text(r, "UploadLastMailName"),
                UploadLastMailTime = Time(r, "UploadLastMailTime"),
            }).FirstOrDefault();
        }

        public void InsertRecordMail(RecordMailModel model)
        {
            InsertRow("RecordMail", RecordMailValues(model));
        }

        /// <summary>
        /// 更新最后的邮件记录（LastRecordMail读取的那一条）
        /// </summary>
        public void UpdataRecordMail(RecordMailModel model)
        {
            Execute("UPDATE RecordMail SET UploadLastMailName = @UploadLastMailName, UploadLastMailTime = @UploadLastMailTime WHERE ID = (SELECT MAX(ID) FROM RecordMail)",
                RecordMailValues(model));
        }

        private static Dictionary<string, object> RecordMailValues(RecordMailModel model)
        {
            return new Dictionary<string, object>
            {
                { "UploadLastMailName", model.UploadLastMailName },
                { "UploadLastMailTime", model.UploadLastMailTime.Ticks },
            };
        }

        #endregion

        #region 提示信息

        /// <summary>
        /// 按名称查询提示信息，没有时返回默认（提示）
        /// </summary>
        public TipModel FindTipModel(string name)
        {
            return Query("SELECT NextNoTip FROM Tip WHERE Name = @Name", Values("Name", name), r => new TipModel { NextNoTip = Bool(r, "NextNoTip") }).FirstOrDefault()
                ?? new TipModel();
        }

        #endregion

        #region 草稿箱

        /// <summary>
        /// 草稿箱提示记录，没有时返回null
        /// </summary>
        public RecordDraftBoxModel LastRecordDraftBox()
        {
            return Query("SELECT * FROM RecordDraftBox ORDER BY ID DESC LIMIT 1", null, r => new RecordDraftBoxModel
            {
                ID = Convert.ToInt32(r["ID"]),
                IsTipDraftBox = Bool(r, "IsTipDraftBox"),
            }).FirstOrDefault();
        }

        public void InsertRecordDraftBox(RecordDraftBoxModel model)
        {
            InsertRow("RecordDraftBox", RecordDraftBoxValues(model));
        }

        public void UpdataRecordDraftBox(RecordDraftBoxModel model)
        {
            UpdateRow("RecordDraftBox", RecordDraftBoxValues(model), "ID");
        }

        private static Dictionary<string, object> RecordDraftBoxValues(RecordDraftBoxModel model)
        {
            return new Dictionary<string, object> { { "ID", model.ID }, { "IsTipDraftBox", model.IsTipDraftBox } };
        }

        public List<DraftBoxMailModel> AllDraftBoxMail()
        {
            return Query("SELECT * FROM DraftBoxMail ORDER BY ID", null, r => new DraftBoxMailModel
            {
                MailSubject = Text(r, "MailSubject"),
                MailCreateTime = Time(r, "MailCreateTime"),
            });
        }

        public void InsertDraftBoxMail(DraftBoxMailModel model)
        {
            InsertRow("DraftBoxMail", new Dictionary<string, object>
            {
                { "MailSubject", model.MailSubject },
                { "MailCreateTime", model.MailCreateTime.Ticks },
            });
        }

        public void DeleteAllDraftBoxMail()
        {
            Execute("DELETE FROM DraftBoxMail");
        }

        #endregion

        #region 执行SQL（值都作为参数传入）

        private static Dictionary<string, object> Values(string name, object value)
        {
            return new Dictionary<string, object> { { name, value } };
        }

        private void InsertRow(string table, Dictionary<string, object> values)
        {
            Execute(string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", table, string.Join(", ", values.Keys), string.Join(", @", values.Keys)), values);
        }

        private void UpdateRow(string table, Dictionary<string, object> values, string key)
        {
            string sets = string.Join(", ", values.Keys.Where(k => k != key).Select(k => k + " = @" + k));
            Execute(string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", table, sets, key), values);
        }

        private void Execute(string sql, Dictionary<string, object> values = null)
        {
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, sql, values))
            {
                command.ExecuteNonQuery();
            }
        }

        private List<T> Query<T>(string sql, Dictionary<string, object> values, Func<IDataRecord, T> read)
        {
            List<T> list = new List<T>();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, sql, values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(read(reader));
                }
            }
            return list;
        }

        private static SqliteCommand CreateCommand(SqliteConnection connection, string sql, Dictionary<string, object> values)
        {
            connection.Open();
            SqliteCommand command = new SqliteCommand(sql, connection);
            if (values != null)
            {
                foreach (KeyValuePair<string, object> value in values)
                {
                    command.Parameters.AddWithValue("@" + value.Key, value.Value ?? DBNull.Value);
                }
            }
            return command;
        }

        private static string Text(IDataRecord r, string column)
        {
            return r[column] as string;
        }

        private static bool Bool(IDataRecord r, string column)
        {
            return Convert.ToInt64(r[column]) != 0;
        }

        private static DateTime Time(IDataRecord r, string column)
        {
            return new DateTime(Convert.ToInt64(r[column]));
        }

        #endregion
    }
}

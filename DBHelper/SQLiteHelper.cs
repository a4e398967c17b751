/*
 * Stores users, advanced settings, mail records, tips and draft-box records in one SQLite file,
 * mapping model classes to tables by reflection. Public methods build SQL and hand it to Execute
 * or Query, which open a fresh connection for each statement and bind every value as a named
 * parameter. Columns turns a model into name/value pairs and FromRow turns a result row back into
 * a model, so column names must equal property names. The matching Create method must have run
 * before a table is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using DBHelper.Model;
using Mono.Data.Sqlite;

namespace DBHelper
{
    /// <summary>
    /// SQLite数据库操作：用户、高级设置、邮件记录、提示信息、草稿箱记录
    /// </summary>
    public class SQLiteHelper
    {
        /// <summary>
        /// Built on the first read of Instance from the path that DBUtils gives; the lock keeps two
        /// threads from building two helpers.
        /// </summary>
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

        /// <summary>
        /// Only stores the connection string; the file is not opened until the first statement
        /// runs.
        /// </summary>
        public SQLiteHelper(string dbPath)
        {
            connectionString = "Data Source=" + dbPath + ";Version=3;";
        }

        #region 建表（不存在时创建）

        /// <summary>
        /// IF NOT EXISTS lets each Create method run at every start without error and without
        /// touching existing rows.
        /// </summary>
        public void CreateRecordMail()
        {
            Execute("CREATE TABLE IF NOT EXISTS RecordMail (ID INTEGER PRIMARY KEY AUTOINCREMENT, UploadLastMailName TEXT, UploadLastMailTime INTEGER)");
        }

        public void CreateRecordDraftBox()
        {
            // This table has no AUTOINCREMENT, so each row keeps whatever ID the model carries.
            Execute("CREATE TABLE IF NOT EXISTS RecordDraftBox (ID INTEGER PRIMARY KEY, IsTipDraftBox INTEGER)");
        }

        public void CreateDraftBoxMail()
        {
            // DraftBoxMailModel has no ID property, so SQLite numbers the rows in insert order,
            // which is the order AllDraftBoxMail sorts by.
            Execute("CREATE TABLE IF NOT EXISTS DraftBoxMail (ID INTEGER PRIMARY KEY AUTOINCREMENT, MailSubject TEXT, MailCreateTime INTEGER)");
        }

        public void CreateUser()
        {
            // These columns match UserModel's properties one for one. Columns writes every
            // property and FromRow reads every property by name, so a property without a column
            // makes inserts and reads fail.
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
            // The same rule as UserInfo applies: one column for each AdvancedSettingModel
            // property, ID included.
            Execute("CREATE TABLE IF NOT EXISTS AdvancedSetting (ID INTEGER PRIMARY KEY, ProxyMethod INTEGER, ProxyInternet INTEGER, ProxyAddress TEXT, ProxyPort TEXT, "
                + "ProxyCheckPassword INTEGER, ProxyUser TEXT, ProxyPassword TEXT, ServerAddress TEXT, UseCertification INTEGER, CertificationAddress TEXT, UseCompanyUser INTEGER)");
        }

        #endregion

        #region 用户

        /// <summary>
        /// 最后登录且未注销的用户，没有时返回null
        /// </summary>
        public UserModel LastUser()
        {
            // LastLoginTime holds ticks, so descending numeric order puts the newest login first.
            return Query<UserModel>("SELECT * FROM UserInfo WHERE IsLastLoginStatus = 1 ORDER BY LastLoginTime DESC LIMIT 1").FirstOrDefault();
        }

        public List<UserModel> AllUser()
        {
            return Query<UserModel>("SELECT * FROM UserInfo");
        }

        /// <summary>
        /// 按用户名查询，不存在时返回null
        /// </summary>
        public UserModel IsExistUser(string userName)
        {
            // UserName is the primary key, so at most one row matches.
            return Query<UserModel>("SELECT * FROM UserInfo WHERE UserName = @UserName", Values("UserName", userName)).FirstOrDefault();
        }

        public void Insert(UserModel model)
        {
            InsertRow("UserInfo", Columns(model));
        }

        /// <summary>
        /// Matches on UserName and sets every other column. A user's name therefore cannot be
        /// changed here, and a name that has no row updates nothing.
        /// </summary>
        public void Updata(UserModel model)
        {
            UpdateRow("UserInfo", Columns(model), "UserName");
        }

        #endregion

        #region 高级设置

        /// <summary>
        /// 最后保存的高级设置，没有时返回默认设置
        /// </summary>
        public AdvancedSettingModel LastAdvancedSetting()
        {
            // A default model has ID 1, so inserting it creates row 1.
            return Query<AdvancedSettingModel>("SELECT * FROM AdvancedSetting ORDER BY ID DESC LIMIT 1").FirstOrDefault() ?? new AdvancedSettingModel();
        }

        public bool IsExistAdvancedSetting(int id)
        {
            return Query<AdvancedSettingModel>("SELECT * FROM AdvancedSetting WHERE ID = @ID", Values("ID", id)).Count > 0;
        }

        public void InsertAdvancedSetting(AdvancedSettingModel model)
        {
            InsertRow("AdvancedSetting", Columns(model));
        }

        public void UpdataAdvancedSetting(AdvancedSettingModel model)
        {
            UpdateRow("AdvancedSetting", Columns(model), "ID");
        }

        #endregion

        #region 邮件记录

        /// <summary>
        /// 最后的邮件记录，没有时返回null
        /// </summary>
        public RecordMailModel LastRecordMail()
        {
            // RecordMail IDs autoincrement, so the highest ID is the most recent insert.
            return Query<RecordMailModel>("SELECT * FROM RecordMail ORDER BY ID DESC LIMIT 1").FirstOrDefault();
        }

        public void InsertRecordMail(RecordMailModel model)
        {
            InsertRow("RecordMail", Columns(model));
        }

        /// <summary>
        /// 更新最后的邮件记录（LastRecordMail读取的那一条）
        /// </summary>
        public void UpdataRecordMail(RecordMailModel model)
        {
            // On an empty table MAX(ID) is NULL and no row matches, so InsertRecordMail must come
            // first.
            Execute("UPDATE RecordMail SET UploadLastMailName = @UploadLastMailName, UploadLastMailTime = @UploadLastMailTime WHERE ID = (SELECT MAX(ID) FROM RecordMail)",
                Columns(model));
        }

        #endregion

        #region 提示信息

        /// <summary>
        /// 按名称查询提示信息，没有时返回默认（提示）
        /// </summary>
        public TipModel FindTipModel(string name)
        {
            return Query<TipModel>("SELECT * FROM Tip WHERE Name = @Name", Values("Name", name)).FirstOrDefault() ?? new TipModel();
        }

        #endregion

        #region 草稿箱

        /// <summary>
        /// 草稿箱提示记录，没有时返回null
        /// </summary>
        public RecordDraftBoxModel LastRecordDraftBox()
        {
            return Query<RecordDraftBoxModel>("SELECT * FROM RecordDraftBox ORDER BY ID DESC LIMIT 1").FirstOrDefault();
        }

        public void InsertRecordDraftBox(RecordDraftBoxModel model)
        {
            InsertRow("RecordDraftBox", Columns(model));
        }

        public void UpdataRecordDraftBox(RecordDraftBoxModel model)
        {
            // Matches on ID; a model whose ID has no row changes nothing.
            UpdateRow("RecordDraftBox", Columns(model), "ID");
        }

        public List<DraftBoxMailModel> AllDraftBoxMail()
        {
            return Query<DraftBoxMailModel>("SELECT * FROM DraftBoxMail ORDER BY ID");
        }

        public void InsertDraftBoxMail(DraftBoxMailModel model)
        {
            InsertRow("DraftBoxMail", Columns(model));
        }

        public void DeleteAllDraftBoxMail()
        {
            // Because of AUTOINCREMENT, SQLite does not reuse the deleted IDs, and later rows keep
            // numbering upward.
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
            // For the keys UserName and PassWord this builds INSERT INTO UserInfo (UserName,
            // PassWord) VALUES (@UserName, @PassWord). The join puts ", @" between the names and
            // the format adds the first "@".
            Execute(string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", table, string.Join(", ", values.Keys), string.Join(", @", values.Keys)), values);
        }

        private void UpdateRow(string table, Dictionary<string, object> values, string key)
        {
            // The key column is left out of SET but stays in values, so @key is still bound for
            // the WHERE clause. For example, AdvancedSetting gives SET ProxyMethod = @ProxyMethod,
            // ... WHERE ID = @ID.
            string sets = string.Join(", ", values.Keys.Where(k => k != key).Select(k => k + " = @" + k));
            Execute(string.Format("UPDATE {0} SET {1} WHERE {2} = @{2}", table, sets, key), values);
        }

        private void Execute(string sql, Dictionary<string, object> values = null)
        {
            // Each statement runs on its own connection, so no transaction spans two calls and
            // each write is committed by itself.
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, sql, values))
            {
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// All rows are read before the connection closes. No rows gives an empty list, which
        /// FirstOrDefault turns into null for callers such as LastUser.
        /// </summary>
        private List<T> Query<T>(string sql, Dictionary<string, object> values = null) where T : new()
        {
            List<T> list = new List<T>();
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            using (SqliteCommand command = CreateCommand(connection, sql, values))
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    list.Add(FromRow<T>(reader));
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
                    // The "@" prefix matches the placeholders in the SQL; a null value is bound as
                    // DBNull, so the column gets SQL NULL.
                    command.Parameters.AddWithValue("@" + value.Key, value.Value ?? DBNull.Value);
                }
            }
            return command;
        }

        /// <summary>
        /// 模型的属性按同名列保存：bool存0/1，DateTime存Ticks，枚举存整数
        /// </summary>
        private static Dictionary<string, object> Columns(object model)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // Every public instance property is included, ID too; the order that GetProperties
            // gives becomes the column order of the built SQL.
            foreach (PropertyInfo property in model.GetType().GetProperties())
            {
                object value = property.GetValue(model, null);
                if (value is DateTime)
                {
                    // For example, DateTime.MinValue is stored as 0.
                    value = ((DateTime)value).Ticks;
                }
                else if (value is Enum)
                {
                    // For example, ProxyMethodType.ManualSetting is stored as 2.
                    value = Convert.ToInt32(value);
                }
                values.Add(property.Name, value);
            }
            return values;
        }

        private static T FromRow<T>(IDataRecord record) where T : new()
        {
            T model = new T();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                // The result must have a column named after each property.
                object value = record[property.Name];
                Type type = property.PropertyType;
                if (value is DBNull)
                {
                    // NULL becomes the type's default: false, 0 or DateTime.MinValue, or null for
                    // strings.
                    value = type.IsValueType ? Activator.CreateInstance(type) : null;
                }
                else if (type == typeof(bool))
                {
                    // A stored 0 reads as false, and any other number reads as true.
                    value = Convert.ToInt64(value) != 0;
                }
                else if (type == typeof(DateTime))
                {
                    // The ticks come back as a DateTime whose Kind is Unspecified.
                    value = new DateTime(Convert.ToInt64(value));
                }
                else if (type.IsEnum)
                {
                    value = Enum.ToObject(type, Convert.ToInt32(value));
                }
                else
                {
                    // Covers TEXT to string and REAL to double, and narrows integer values to int,
                    // as for ValidTimeInt.
                    value = Convert.ChangeType(value, type);
                }
                property.SetValue(model, value, null);
            }
            return model;
        }

        #endregion
    }
}

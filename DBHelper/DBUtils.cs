/*
 * Gives SQLiteHelper.Instance the path of its database file; each read of MelbeNexDBPath creates
 * the folder first, so the folder exists before the file is opened.
 */
using System;
using System.IO;

namespace DBHelper
{
    /// <summary>
    /// 数据库文件位置：%APPDATA%\Evritra\EvritraData 下（与插件其他数据文件同一目录）
    /// </summary>
    public class DBUtils
    {
        public static DBUtils instance = new DBUtils();

        public string MelbeNexDBPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Evritra", "EvritraData");
                Directory.CreateDirectory(path);
                return Path.Combine(path, "MelbeNex.db");
            }
        }
    }
}

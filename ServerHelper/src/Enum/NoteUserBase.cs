/*
 * Defines a record of one user action (category, action name, content, ids and version strings)
 * and three static classes whose fields hold URL-encoded UTF-8 strings. Every property is a plain
 * wrapper over its backing field with no checks, so null or empty values pass straight through.
 * Each static class computes its encoded strings once, when it is first used. They are public
 * mutable fields, so any code can reassign them for the rest of the process.
 */
using System;
using System.Text;

namespace ServerHelper.Enum {
    /// <summary>
    /// 用户行为记录实体
    /// </summary>
    public class NoteUserBase {
        /// <summary>
        /// 行为分类
        /// </summary>
        private string _Category;

        /// <summary>
        /// Like the other string properties, Category stays null until it is assigned.
        /// </summary>
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }


        /// <summary>
        /// 行为名称[ 例如：选择文件上传  ]
        /// </summary>
        private string _ActionName;

        public string ActionName
        {
            get { return _ActionName; }
            set { _ActionName = value; }
        }

        /// <summary>
        /// 备注【0/2】 0：上传文件 2：上传文件夹
        /// </summary>
        private string _Content;

        public string Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        private string _Uid;
        /// <summary>
        /// 空间ID
        /// </summary>
        public string Uid {
            get { return _Uid; }
            set { _Uid = value; }
        }


        /// <summary>
        /// 账号
        /// </summary>
        private string _Aid;
        
        public string Aid {
            get { return _Aid; }
            set { _Aid = value; }
        }
      

        /// <summary>
        /// Every new record carries this fixed version string unless code overwrites it.
        /// </summary>
        private string _OutlookPluginVersion = "LDClientWin_3.3.0.13"; 
        /// <summary>
        /// 网盘OutLook插件版本
        /// </summary>
        public string OutlookPluginVersion {
            get { return _OutlookPluginVersion; }
            set { _OutlookPluginVersion = value; }
        }
    

        /// <summary>
        /// outlook 版本
        /// </summary>
        private string _OutlookVersion;

        public string OutlookVersion
        {
            get { return _OutlookVersion; }
            set { _OutlookVersion = value; }
        }

        /// <summary>
        /// 系统版本
        /// </summary>
        private string _SystemVersion;

        public string SystemVersion
        {
            get { return _SystemVersion; }
            set { _SystemVersion = value; }
        }
    }
    /// <summary>
    /// 分类
    /// </summary>
    public class Categorys {
        /// <summary>
        /// UrlEncode with UTF-8 turns each Chinese character into percent-escaped bytes, so the
        /// stored value is ready for a query string. Encoding it a second time would escape the
        /// percent signs again and change the text the server receives.
        /// </summary>
        public static string CategoryName1 = System.Web.HttpUtility.UrlEncode("Outlook插件",System.Text.Encoding.UTF8) ;
    }
    /// <summary>
    /// 行为
    /// </summary>
    public class ActionNames {
        /// <summary>
        /// 本地选择上传
        /// </summary>
        public static string LocalUpload = System.Web.HttpUtility.UrlEncode("本地选择上传", System.Text.Encoding.UTF8);
        /// <summary>
        /// 点击发送上传
        /// </summary>
        public static string SendUpload = System.Web.HttpUtility.UrlEncode("点击发送上传", System.Text.Encoding.UTF8);
        /// <summary>
        /// 上传附件到网盘
        /// </summary>
        public static string ReadUpload = System.Web.HttpUtility.UrlEncode("上传附件到网盘", System.Text.Encoding.UTF8);
        /// <summary>
        /// 从网盘选择
        /// </summary>
        public static string NetDownload = System.Web.HttpUtility.UrlEncode("从网盘选择", System.Text.Encoding.UTF8);
    }
    /// <summary>
    /// 备注
    /// </summary>
    public class Contents {
        /// <summary>
        /// 文件
        /// </summary>
        public static string File = System.Web.HttpUtility.UrlEncode("文件", System.Text.Encoding.UTF8);
        /// <summary>
        /// 文件夹
        /// </summary>
        public static string Folder = System.Web.HttpUtility.UrlEncode("文件夹", System.Text.Encoding.UTF8);
        /// <summary>
        /// 文件和文件夹
        /// </summary>
        public static string FileAndFolder = System.Web.HttpUtility.UrlEncode("文件", System.Text.Encoding.UTF8) 
            + "&" + System.Web.HttpUtility.UrlEncode("文件夹", System.Text.Encoding.UTF8);
    }

}

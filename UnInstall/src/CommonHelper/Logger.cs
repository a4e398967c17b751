/*
 * Writes debug lines to one text file shared by the whole process. LoggerManager is a lazily
 * created singleton that keeps the log path in a static field and hands out Logger objects tagged
 * with a layer and a class name. Each Logger prefixes every message with thread, time, layer and
 * class, then appends it under one static lock. Before each append, the file is deleted if it is
 * over its size limit, or created along with its folder if it is missing.
 */
using System;
using System.Text;
using System.IO;
using CommonHelper.Enum;
using CommonHelper.Def;
using System.Threading;


namespace CommonHelper
{
    /// <summary>
    /// 工厂(根)覆盖默认日志文件路径，不创建日志类
    /// </summary>
    public class LoggerManager
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static LoggerManager instance;

        /// <summary>
        /// 工厂(根)覆盖默认日志文件路径
        /// </summary>
        public static string logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Evritra\\EvritraData\\OutlookLog\\log_UnInstall.txt");
        /// <summary>
        /// Overwrites the static path for every logger, including ones already created, since each
        /// write reads logpath afresh; a folder D becomes D followed by a fixed subfolder and
        /// log.txt.
        /// </summary>
        public void SetLogPath(string path)
        {
            logpath = path + "\\EvritraApp\\log.txt";
        }

        private LoggerManager() { }

        public static LoggerManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LoggerManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// 工厂(根)创建日志接口
        /// </summary>
        public ILogger Create(LayerEnum layerenum, string className)
        {
            // Returns a new Logger on every call; the two arguments only label the lines it
            // writes.
            return new CommonHelper.Logger(layerenum, className);
        }
    }

   /// <summary>
   /// 日志接口数据处理类
   /// </summary>
    public class Logger : ILogger
    {
        private string layerenum;

        private string classname;

        public Logger(LayerEnum layerEnum, string className)
        {
            layerenum = layerEnum.ToString();
            classname = className;
        }
        
        public void Debugs(string message)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string strThreadId = Thread.CurrentThread.ManagedThreadId + " " + Thread.CurrentThread.Name;
            // Fields are separated by a colon and a tab, so one call yields one tab-separated
            // line.
            stringBuilder.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}", strThreadId, DateTime.Now.ToString(), layerenum, classname, message);
            WriteStringToTxtFile(stringBuilder);
        }

        /// <summary>
        /// Static, so writers from every Logger instance share one lock and their lines never
        /// interleave.
        /// </summary>
        private static object objlock = new object();
        private static bool handlingWriteError;
        public void Debugs(Exception ex)
        {
            StringBuilder stringBuilder = new StringBuilder();
            string strThreadId = Thread.CurrentThread.ManagedThreadId + " " + Thread.CurrentThread.Name;
            // The exception's message, source and stack trace go out as three prefixed lines in a
            // single write; each label is joined to its value with no separator.
            stringBuilder.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}\n", strThreadId, DateTime.Now.ToString(), layerenum, classname, "ex.Message" + ex.Message);
            stringBuilder.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}\n", strThreadId, DateTime.Now.ToString(), layerenum, classname, "ex.Source" + ex.Source);
            stringBuilder.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}", strThreadId, DateTime.Now.ToString(), layerenum, classname, "ex.StackTrace" + ex.StackTrace);
            WriteStringToTxtFile(stringBuilder);
        }

        // The upload, folder and network-selection channels write to the same log.
        public void DebugsUpload(string message)
        {
            Debugs(message);
        }

        public void DebugsUploadLittle(string message)
        {
            Debugs(message);
        }

        public void DebugsFolder(string message)
        {
            Debugs(message);
        }

        public void DebugsNetSelect(string message)
        {
            Debugs(message);
        }


        private void WriteStringToTxtFile(StringBuilder message)
        {
            lock (objlock)
            {
                try
                {
                    if (File.Exists(LoggerManager.logpath))//如果指定文件(日志)存在
                    {
                        //读取指定大小 M（日志文件大小以 K为单位）
                        if (File.ReadAllBytes(LoggerManager.logpath).Length / 1024 > 512D)
                        {
                            // The append below then starts a new file in the folder, which still
                            // exists.
                            File.Delete(LoggerManager.logpath);//删除指定文件(日志)
                        }
                    }
                    else//如果指定文件(日志)不存在
                    {
                        // Needed because the writer below creates a missing file but not a missing
                        // folder.
                        CreatTxtFile(LoggerManager.logpath);//创建指定文件(日志)
                    }

                    // Closed after each write, even a failed one, so the file is not held open
                    // between calls.
                    using (StreamWriter writer = new StreamWriter(LoggerManager.logpath, true))//日志文件不存在则会自动创建，存在的话，就会继续追加 
                    {
                        writer.WriteLine(message.ToString()); //换行写 
                        writer.Close();//关闭 
                    }
                }
                catch (Exception ex)
                {
                    // A write failure is logged through Debugs, which tries the same file once
                    // more; the flag stops it from recursing when the file stays unwritable.
                    if (!handlingWriteError)
                    {
                        handlingWriteError = true;
                        // The lock is re-entered on the same thread, which a C# lock allows, so
                        // this nested write does not deadlock.
                        this.Debugs(ex);
                        handlingWriteError = false;
                    }
                }
            }
        }
        public void CreatTxtFile(string path)
        {
            // The folder is the path without its file name, whichever log file it names.
            string dirPath = Path.GetDirectoryName(path);//文件目录

            DirectoryInfo dir = new DirectoryInfo(dirPath);
            dir.Create();

            if (!File.Exists(path))
            {
                // Close releases the handle at once so the append writer can open the file.
                File.Create(path).Close();
            }
        }
    }

   
}

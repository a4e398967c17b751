/*
 * Appends timestamped lines, tagged with thread, layer and class, to one shared text file whose
 * path is read from LoggerManager.logpath on every write. Both Debugs overloads format a
 * StringBuilder and hand it to WriteStringToTxtFile. That method makes writers from all Logger
 * instances wait on one static lock, deletes the file once it grows past 512 KB, and logs its own
 * write failures once without recursing. The other public log methods forward to Debugs(string).
 */
using System;
using System.Text;
using CommonHelper.Def;
using CommonHelper.Enum;

namespace CommonHelper
{
    public class Logger : ILogger
    {
        /// <summary>
        /// Static, so every Logger instance, whatever its layer or class, waits on the same lock
        /// before touching the file.
        /// </summary>
        private static object objlock = new object();
        private static bool handlingWriteError;
        private string layerenum;
        private string classname;
        public Logger(LayerEnum layerEnum, string className)
        {
            layerenum = layerEnum.ToString();
            classname = className;
        }

        public void Debugs(string message)
        {
            StringBuilder info = new StringBuilder();
            // The thread name may be null, which concatenates as empty, so an unnamed thread 7
            // gives "7 ".
            string threadId = System.Threading.Thread.CurrentThread.ManagedThreadId + " " + System.Threading.Thread.CurrentThread.Name;
            info.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}", threadId, DateTime.Now.ToString(), layerenum, classname, message);
            WriteStringToTxtFile(info);
        }

        public void Debugs(Exception ex)
        {
            StringBuilder info = new StringBuilder();
            string threadId = System.Threading.Thread.CurrentThread.ManagedThreadId + " " + System.Threading.Thread.CurrentThread.Name;
            // Each of the three lines reads DateTime.Now separately, so their timestamps can
            // differ, and each label is joined to its value with no separator.
            info.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}\n", threadId, DateTime.Now.ToString(), layerenum, classname, "ex.Message" + ex.Message);
            info.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}\n", threadId, DateTime.Now.ToString(), layerenum, classname, "ex.Source" + ex.Source);
            info.AppendFormat("{0}: \t{1}: \t{2}: \t{3}: \t{4}", threadId, DateTime.Now.ToString(), layerenum, classname, "ex.StackTrace" + ex.StackTrace);
            WriteStringToTxtFile(info);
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
                    //本地创建日志文件
                    if (System.IO.File.Exists(LoggerManager.logpath))
                    {
                        //转换成KB单位
                        double fileSize = System.IO.File.ReadAllBytes(LoggerManager.logpath).Length / 1024;
                        //判断文件大小是否大于规定最大大小
                        if (fileSize > 512.0)
                        {
                            //删掉日志文件
                            System.IO.File.Delete(LoggerManager.logpath);
                        }
                    }
                    else
                    {
                        CreatTxtFile(LoggerManager.logpath);
                    }
                    // Runs after a delete too, so an oversized log restarts empty rather than
                    // losing this line. The writer is closed even when the write fails.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(LoggerManager.logpath, true))
                    {
                        sw.WriteLine(message.ToString());
                        sw.Close();
                    }
                }
                catch(Exception ex)
                {
                    // Debugs(ex) re-enters this method, and the lock is reentrant on the same
                    // thread. This flag stops a second failure from logging again, so at most one
                    // nested attempt is made and its error is dropped.
                    if (!handlingWriteError)
                    {
                        handlingWriteError = true;
                        try
                        {
                            this.Debugs(ex);
                        }
                        finally
                        {
                            handlingWriteError = false;
                        }
                    }
                }
             }
        }

        public void CreatTxtFile(string path)
        {
            string directPath = System.IO.Path.GetDirectoryName(path);
            System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(directPath);
            info.Create();
            if (!System.IO.File.Exists(path))
            {
                System.IO.File.Create(path).Close();
            }
        }
    }
}

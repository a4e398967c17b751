/*
 * Holds the log file path that every Logger writes to, and hands out new Logger instances through
 * a single LoggerManager created on first access.
 */
using System;
using CommonHelper.Def;
using CommonHelper.Enum;
using System.Runtime.Serialization.Json;
using System.IO;

namespace CommonHelper
{
    public class LoggerManager
    {
        private static LoggerManager instance;
        public static string logpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Evritra\EvritraData\OutlookLog\log_install.txt"); 

        public void SetLogPath(string path)
        {
            // The "EvritraApp\log.txt" suffix is always appended, so pass only the base folder.
            logpath = path + "\\EvritraApp\\log.txt";
        }

        private LoggerManager()
        {
        }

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
        /// Returns a new Logger on each call; nothing is cached.
        /// </summary>
        public ILogger Create(LayerEnum layerenum, string className)
        {
            return new Logger(layerenum, className);
        }
    }

}

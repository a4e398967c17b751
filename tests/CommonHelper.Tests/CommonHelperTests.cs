/*
 * Checks that LanguageManager picks a string table from a culture name or, on Auto, from the
 * thread's UI culture, and that a logger from LoggerManager appends one line per call to the file
 * at its static log path. The tests that change the thread's UI culture or the log path put them
 * back in a finally block, since both outlive a single test.
 */
using System;
using System.Globalization;
using System.IO;
using CommonHelper;
using CommonHelper.Enum;
using CommonHelper.Language;
using Xunit;

namespace CommonHelper.Tests
{
    public class LanguageManagerTests
    {
        [Theory]
        [InlineData("zh-CN", LD_LANG.ChineseSimplified, "测试")]
        [InlineData("zh-TW", LD_LANG.ChineseTraditional, "測試")]
        [InlineData("ja", LD_LANG.Japanese, "日文测试")]
        [InlineData("en", LD_LANG.English, "Test")]
        [InlineData("fr-FR", LD_LANG.English, "Test")]
        public void CultureNameChoosesTable(string culture, LD_LANG expected, string name)
        {
            // fr-FR has no table of its own and, as the last case shows, falls back to English.
            LanguageManager.SetLanguage(culture);
            Assert.Equal(expected, LanguageManager.GetLanguage());
            Assert.Equal(name, LanguageManager.GetString(LD_STRING_TABLE.IDS_NAME));
        }

        [Fact]
        public void InvariantCultureFallsToEnglish()
        {
            // The UI culture belongs to the test thread, so it is restored whatever the assertion
            // does; a later test on this thread would otherwise see the invariant culture.
            CultureInfo saved = CultureInfo.CurrentUICulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;
                LanguageManager.SetLanguage(LD_LANG.Auto);
                Assert.Equal(LD_LANG.English, LanguageManager.GetLanguage());
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentUICulture = saved;
            }
        }
    }

    public class LoggerTests
    {
        [Fact]
        public void LoggerAppendsLineToLogPath()
        {
            string saved = LoggerManager.logpath;
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // dir is not created here, so the passing test also shows the logger creating the
            // missing folder of its path; the finally block deletes that folder and restores the
            // static path.
            LoggerManager.logpath = Path.Combine(dir, "log.txt");
            try
            {
                var logger = LoggerManager.Instance.Create(LayerEnum.Test, "LoggerTests");
                logger.Debugs("first line");
                logger.DebugsFolder("second line");
                string[] lines = File.ReadAllLines(LoggerManager.logpath);
                Assert.Equal(2, lines.Length);
                // Debugs writes the layer, then the logger's name, each followed by a colon and a
                // tab, before the message; for DebugsFolder only the ending is checked.
                Assert.Contains("Test: \tLoggerTests: \tfirst line", lines[0]);
                Assert.EndsWith("second line", lines[1]);
            }
            finally
            {
                LoggerManager.logpath = saved;
                Directory.Delete(dir, true);
            }
        }
    }
}

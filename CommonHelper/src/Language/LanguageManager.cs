/*
 * Keeps one process-wide language choice in two static fields and serves localized strings from
 * it. SetLanguage turns a culture, a culture name or an LD_LANG value into one concrete language,
 * builds the matching LanguageBase subclass and calls its Init. GetString, GetLanguage and
 * GetCultureInfo first make that choice if none has been made yet. Names that match no known
 * language fall back to English.
 */
using System;
using System.Text;
using System.Threading;
using System.Globalization;

namespace CommonHelper.Language
{
    public class LanguageManager
    {
        #region data
        /// <summary>
        /// None means no language chosen yet. Auto is never stored here, because SetLanguage
        /// resolves Auto to a concrete value before this field is assigned.
        /// </summary>
        private static LD_LANG m_lang = LD_LANG.None;
        /// <summary>
        /// Null until the first successful SetLanguage; it is replaced together with m_lang.
        /// </summary>
        private static LanguageBase m_langInst;
        #endregion

        #region ctor
        /// <summary>
        /// All members are static, so an instance gives no access to different state.
        /// </summary>
        public LanguageManager()
        {
        }
        ~LanguageManager()
        {
        }
        #endregion

        #region interface
        /// <summary>
        /// Chooses a language on first use: a null instance triggers Auto selection from the thread
        /// culture, and the lookup then goes to the new instance. The empty string is returned only
        /// if no instance could be made.
        /// </summary>
        public static string GetString(LD_STRING_TABLE st)
        {
            if (m_langInst == null)
            {
                SetLanguage(LD_LANG.Auto);
                if (m_langInst != null)
                {
                    return m_langInst.GetString(st);
                }
                return string.Empty;
            }
            return m_langInst.GetString(st);
        }

        /// <summary>
        /// ci must not be null, because its Name is read directly; the choice is made from the
        /// culture's name alone.
        /// </summary>
        public static void SetLanguage(CultureInfo ci)
        {
            SetLanguage(ci.Name);
        }

        /// <summary>
        /// Matches whole names without regard to case: "ZH-cn" selects ChineseSimplified and
        /// "ja-JP" selects Japanese. "zh-Hant-TW" or "en-US" match no entry and select English. A
        /// null argument throws at Trim, and a blank or whitespace-only name falls back to Auto.
        /// </summary>
        public static void SetLanguage(String lang="")
        {
            if (lang.Trim() == string.Empty)
            {
                SetLanguage(LD_LANG.Auto);
            }
            else if (string.Compare(lang,"cn", true)==0||
                string.Compare(lang, "zh-Hans", true) == 0 || 
                string.Compare(lang, "zh-SG", true) == 0 ||
                string.Compare(lang, "zh", true) == 0 || 
                string.Compare(lang, "zh-CN", true) == 0 || 
                string.Compare(lang, "zh_CN", true) == 0)
            {
                SetLanguage(LD_LANG.ChineseSimplified);
            }
            else if (string.Compare(lang, "zhtw", true) == 0|| 
                string.Compare(lang, "zh-tw", true) == 0 || 
                string.Compare(lang, "zh-Hant", true) == 0 || 
                string.Compare(lang, "zh-HK", true) == 0 || 
                string.Compare(lang, "zh-MO", true) == 0 || 
                string.Compare(lang, "zh_tw", true) == 0 || 
                string.Compare(lang, "tw", true) == 0)
            {
                SetLanguage(LD_LANG.ChineseTraditional);
            }
            else if (string.Compare(lang, "jp", true) == 0 || 
                string.Compare(lang, "ja", true) == 0|| 
                string.Compare(lang, "ja-JP", true) == 0)
            {
                SetLanguage(LD_LANG.Japanese);
            }
            else
            {
                SetLanguage(LD_LANG.English);
            }
        }

        /// <summary>
        /// Auto reads the thread UI culture, then the thread culture, and resolves through its
        /// name; if neither can be read, or it is the invariant culture, English is used.
        /// </summary>
        public static void SetLanguage(LD_LANG lang)
        {
            if (lang == LD_LANG.Auto)
            {
                CultureInfo ci = null;
                try
                {
                    // The UI culture is checked before the thread culture. Exceptions while
                    // reading either are swallowed and leave ci null.
                    if (Thread.CurrentThread.CurrentUICulture!=null)
                    {
                        ci = Thread.CurrentThread.CurrentUICulture;
                    }
                    else if(Thread.CurrentThread.CurrentCulture!=null)
                    {
                        ci = Thread.CurrentThread.CurrentCulture;
                    }
                }
                catch(Exception)
                { }
                // The invariant culture has no name, which would map back to Auto.
                if (ci != null && ci.Name != string.Empty)
                {
                    // The named overload does the mapping and then calls back with a concrete
                    // value, so this call returns here to skip the code below.
                    SetLanguage(ci.Name);
                    return;
                }
                else
                {
                    lang = LD_LANG.English;
                }
            }
            // Choosing the current language again keeps the existing instance and does not re-run
            // Init.
            if (lang == m_lang)
            {
                return;
            }
            else
            {
                switch (lang)
	            {
		            case LD_LANG.ChineseSimplified:
                        m_langInst = new LanguageChineseSimple();
                        break;
                    case LD_LANG.ChineseTraditional:
                        m_langInst = new LanguageChineseTraditional();
                        break;
                    case LD_LANG.English:
                        m_langInst = new LanguageEnglish();
                        break;
                    case LD_LANG.Japanese:
                        m_langInst = new LanguageJapanese();
                        break;
                    // For any other value the English table is used, but m_lang records the value
                    // passed in, not English.
                    default:
                        m_langInst = new LanguageEnglish();
                        break;
	            }
                // Init runs before m_lang is updated. If it throws, m_langInst already refers to
                // the new instance while m_lang still holds the previous language.
                m_langInst.Init();
                m_lang = lang;
            }
        }

        /// <summary>
        /// Returns the empty string whatever language is set.
        /// </summary>
        public static string GetLanguageString()
        {
            return string.Empty;
        }

        /// <summary>
        /// On first use this passes the UI culture's name directly; an empty name, as with the
        /// invariant culture, takes the Auto path.
        /// </summary>
        public static LD_LANG GetLanguage()
        {
            if (m_lang == LD_LANG.None)
            {
                SetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            }
            return m_lang;
        }

        /// <summary>
        /// Converts the stored language back into a culture. ChineseTraditional always gives
        /// "zh-Hant", even when it was chosen from "zh-HK", and any value without its own case
        /// gives "en".
        /// </summary>
        public static CultureInfo GetCultureInfo()
        {
            if (m_lang == LD_LANG.None)
            {
                SetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            }
            CultureInfo ci = null;
            switch (m_lang)
            {
                case LD_LANG.ChineseSimplified:
                    ci = new CultureInfo("zh-CN");                    
                    break;
                case LD_LANG.ChineseTraditional:
                    ci = new CultureInfo("zh-Hant");
                    break;
                case LD_LANG.English:
                    ci = new CultureInfo("en");
                    break;
                case LD_LANG.Japanese:
                    ci = new CultureInfo("ja");
                    break;
                default:
                    ci = new CultureInfo("en");
                    break;
            }
            return ci;
        }
        #endregion
    }
    
}

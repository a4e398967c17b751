/*
 * Abstract string table for one UI language: a subclass's Init fills the shared dictionary, and
 * GetString then returns the entry for a key or an empty string.
 */
using System.Collections.Generic;

namespace CommonHelper.Language
{
    abstract class LanguageBase
    {
        protected Dictionary<LD_STRING_TABLE, string> m_dict = new Dictionary<LD_STRING_TABLE, string>();

        public LanguageBase()
        {
        }

        ~LanguageBase()
        {
        }

        public virtual string GetString(LD_STRING_TABLE st)
        {
            if (m_dict.ContainsKey(st))
            {
                return m_dict[st];
            }
            return string.Empty;
        }

        public abstract void Init();
    };
}

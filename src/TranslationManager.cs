/*
 * Holds the process-wide language and looks up translated text through an XmlTranslationProvider.
 * Instance creates the single manager on first use and sets its language from the current culture.
 * InitTranslation loads the embedded XML resource into a provider and attaches it, and must run
 * before any translation can be found. Setting CurrentLanguage raises LanguageChanged, and
 * Translate tries the current language, then English, then returns the key wrapped in exclamation
 * marks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using JalvaLin.Properties;

namespace JalvaLin
{
    public class TranslationManager
    {
        private static TranslationManager m_translationManager;
        private string m_currentLanguage;
        private List<string> m_languages = new List<string>() { "pl", "en", "it_pc", "de", "cz", "br", "tw" };
        /// <summary>
        /// Maps two-letter culture codes to the language codes used in the translation data, e.g.
        /// culture "cs" becomes "cz"; codes not listed pass through unchanged.
        /// </summary>
        private static Dictionary<string, string> m_cultureLanguages = new Dictionary<string, string>() { { "it", "it_pc" }, { "cs", "cz" }, { "pt", "br" }, { "zh", "tw" } };

        public event EventHandler LanguageChanged;

        public static void InitTranslation()
        {
            // An empty path makes the constructor skip file loading, so every translation comes
            // from the resource string.
            XmlTranslationProvider translationProvider = new XmlTranslationProvider("");

            string translations = Resources.JalvaLin_translation;
            translationProvider.AddTranslationXml("", translations);

            Instance.TranslationProvider = translationProvider;
        }

        public string CurrentLanguage
        {
            get
            {
                return m_currentLanguage;
            }
            // A language not in m_languages is stored as "en", e.g. "fr" becomes "en"; the
            // comparison runs on the incoming value, so assigning "fr" while "en" is current still
            // raises LanguageChanged.
            set
            {
                if (value != m_currentLanguage)
                {
                    if (!m_languages.Contains(value))
                    {
                        m_currentLanguage = "en";
                    }
                    else
                    {
                        m_currentLanguage = value;
                    }
                    OnLanguageChanged();
                }
            }
        }

        /// <summary>
        /// Created lazily without locking; the language assignment on first access already raises
        /// LanguageChanged, before any outside code could have subscribed.
        /// </summary>
        public static TranslationManager Instance
        {
            get
            {
                if (m_translationManager == null)
                {
                    m_translationManager = new TranslationManager();
                    string cultureLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
                    m_translationManager.CurrentLanguage = m_cultureLanguages.ContainsKey(cultureLanguage) ? m_cultureLanguages[cultureLanguage] : cultureLanguage;
                }
                return m_translationManager;
            }
        }

        public XmlTranslationProvider TranslationProvider { get; set; }

        private void OnLanguageChanged()
        {
            var handler = LanguageChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public static string Translate(string key)
        {
            XmlTranslationProvider provider = TranslationManager.Instance.TranslationProvider;
            if (provider != null)
            {
                string translated = provider.Translate(key, TranslationManager.Instance.CurrentLanguage);
                if (translated != null)
                {
                    return translated;
                }
                else
                {
                    translated = provider.Translate(key, "en");
                    if (translated != null)
                    {
                        return translated;
                    }
                }
            }

            // A key with no text in either language comes back as "!key!", e.g. "Title" becomes
            // "!Title!", so missing entries show up on screen.
            return string.Format("!{0}!", key);
        }
    }
}

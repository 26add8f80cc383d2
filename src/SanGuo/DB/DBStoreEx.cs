/*
 * The DBStore the client runs on (DBStore.instance): it knows the languages the build offers, their
 * fonts, and which one the player chose (kept in PlayerPrefs under PrefsLanKey), and fills the
 * Language table from the chosen language's own table.
 */
using System.Collections.Generic;
using UnityEngine;

namespace SanGuo.DB
{
    public class DBStoreEx : DBStore
    {
        public const string PrefsLanKey = "CurLanguage";

        public List<SystemLanguage> languages = new List<SystemLanguage>();
        public List<UIFont> languageFonts = new List<UIFont>();
        public UIFont commonFont;

        /// <summary>
        /// The chosen language as an int SystemLanguage; the first offered language until one is
        /// chosen.
        /// </summary>
        public int GetCurLanguage()
        {
            int defaultLanguage = (int)SystemLanguage.Chinese;
            if (languages != null && languages.Count > 0)
            {
                defaultLanguage = (int)languages[0];
            }
            return PlayerPrefs.GetInt(PrefsLanKey, defaultLanguage);
        }

        /// <summary>
        /// Fills mLanguageDic from the chosen language's table (LanguageEN for English and so on);
        /// a language without its own table reads the Language table.
        /// </summary>
        public override bool LoadLanguage()
        {
            switch ((SystemLanguage)GetCurLanguage())
            {
                case SystemLanguage.ChineseSimplified:
                    mLanguageDic.Clear();
                    foreach (LanguageCN row in LanguageCNDic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                case SystemLanguage.English:
                    mLanguageDic.Clear();
                    foreach (LanguageEN row in LanguageENDic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                case SystemLanguage.Korean:
                    mLanguageDic.Clear();
                    foreach (LanguageKR row in LanguageKRDic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                case SystemLanguage.Thai:
                    mLanguageDic.Clear();
                    foreach (LanguageTA row in LanguageTADic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                case SystemLanguage.ChineseTraditional:
                    mLanguageDic.Clear();
                    foreach (LanguageTW row in LanguageTWDic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                case SystemLanguage.Vietnamese:
                    mLanguageDic.Clear();
                    foreach (LanguageVT row in LanguageVTDic().Values) AddLanguage(row.Key, row.Value);
                    return true;
                default:
                    return base.LoadLanguage();
            }
        }

        void AddLanguage(string key, string value)
        {
            Language language = new Language();
            language.Key = key;
            language.Value = value;
            mLanguageDic[key] = language;
        }
    }
}

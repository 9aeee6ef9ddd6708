// Stand-in for I2 Localization's LanguageSource, TermData and LocalizationManager (not to be had here). The terms
// come from the TextAsset Resources "I2Languages", which stands for the Google spreadsheet: tab-separated lines,
// the first "Key<TAB><language>...", then "<term><TAB><text>..." with one column per language.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace I2.Loc
{
    public class TermData
    {
        public string[] Languages;
    }

    public static class LocalizationManager
    {
        public static string CurrentLanguage { get; set; }
    }

    public class LanguageSource : MonoBehaviour
    {
        List<string> m_languages;
        readonly Dictionary<string, TermData> m_terms = new Dictionary<string, TermData>();

        void Load()
        {
            if (m_languages != null)
            {
                return;
            }
            string[] lines = Resources.Load<TextAsset>("I2Languages").text.Split('\n');
            m_languages = new List<string>(lines[0].TrimEnd('\r').Split('\t'));
            m_languages.RemoveAt(0);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].TrimEnd('\r').Split('\t');
                if (cells[0].Length == 0)
                {
                    continue;
                }
                string[] texts = new string[m_languages.Count];
                Array.Copy(cells, 1, texts, 0, Math.Min(texts.Length, cells.Length - 1));
                m_terms[cells[0]] = new TermData { Languages = texts };
            }
        }

        public void Import_Google(bool ForceUpdate, bool justCheck, bool saveInPlayerPrefs)
        {
            Load();
        }

        public int GetLanguageIndex(string language, bool AllowDiscartingRegion = true, bool SkipDisabled = true)
        {
            Load();
            return m_languages.IndexOf(language);
        }

        // Every language is held in memory once imported.
        public void LoadLanguage(int languageIndex, bool UnloadOtherLanguages)
        {
        }

        public TermData GetTermData(string term, bool allowCategoryMistmatch = false)
        {
            Load();
            TermData data;
            m_terms.TryGetValue(term, out data);
            return data;
        }
    }
}

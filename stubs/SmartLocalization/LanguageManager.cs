// Replacement for the SmartLocalization plug-in's LanguageManager. A language's table is the text
// resource Localization/<code>: a key and its text on a line, tab between.
using System.Collections.Generic;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class LanguageManager
    {
        private static LanguageManager instance;
        private Dictionary<string, string> texts = new Dictionary<string, string>();

        public event ChangeLanguageEventHandler OnChangeLanguage;

        public static LanguageManager Instance => instance ?? (instance = new LanguageManager());

        public static bool HasInstance => instance != null;

        public void ChangeLanguage(string languageCode)
        {
            TextAsset table = (TextAsset)Resources.Load("Localization/" + languageCode);
            texts = new Dictionary<string, string>();
            foreach (string line in table.text.Split('\n'))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) texts[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r');
            }
            OnChangeLanguage?.Invoke(this);
        }

        /// <summary>null for a key the table lacks.</summary>
        public string GetTextValue(string key) => texts.TryGetValue(key, out string text) ? text : null;
    }
}

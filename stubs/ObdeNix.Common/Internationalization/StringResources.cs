// Stand-in for the maker's shared library (ObdeNix.Common): the texts themselves are the
// program's, one plain file per language (Languages/en.txt, ja.txt, vi.txt, "KEY=text" lines).
using System;
using System.Collections.Generic;
using System.IO;

namespace ObdeNix.Common.Internationalization
{
    public static class StringResources
    {
        static Dictionary<string, string> _texts;
        static LANGUAGE_ENUM _language = LANGUAGE_ENUM.Vietnamese;

        /// <summary>
        /// The text of the key in the current language, or the key itself when it has none.
        /// </summary>
        public static string Find(string key)
        {
            if (_texts == null)
            {
                SetLanguage(_language);
            }
            return key != null && _texts.TryGetValue(key, out string text) ? text : key;
        }

        public static void SetLanguage(LANGUAGE_ENUM language)
        {
            var texts = new Dictionary<string, string>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages", GetFileName(language));
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    int mark = line.IndexOf('=');
                    if (mark <= 0 || line.StartsWith("#"))
                    {
                        continue;
                    }
                    texts[line.Substring(0, mark).Trim()] = line.Substring(mark + 1).Trim().Replace("\\n", "\n");
                }
            }
            _texts = texts;
            _language = language;
        }

        static string GetFileName(LANGUAGE_ENUM language)
        {
            switch (language)
            {
                case LANGUAGE_ENUM.English:
                    return "en.txt";
                case LANGUAGE_ENUM.Japanese:
                    return "ja.txt";
                default:
                    return "vi.txt";
            }
        }
    }
}

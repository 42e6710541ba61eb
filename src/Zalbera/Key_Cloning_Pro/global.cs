/*
 * Holds state shared by every window: the program data folder and a table of translated strings.
 * App fills these through InitGlobal and InitLangVal before any window is created, and every
 * window then calls SetLanguageDictionary to take its title from that table.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Zalbera.Key_Cloning_Pro.Debug;

namespace Zalbera.Key_Cloning_Pro
{
    public static class Global
    {
        public static Dictionary<string, string> langVal = new Dictionary<string, string>();

        public static string ProgramDataPath;
        public static void InitGlobal()
        {
            ProgramDataPath = $"{AppDomain.CurrentDomain.BaseDirectory}ProgramData";
        }

        /// <summary>
        /// A missing ":#siglaLinguaX" entry makes s null, so the ToString call throws and the key
        /// falls back to "eng". Every entry is then copied as text, and the entries overwrite any
        /// earlier values under the same key.
        /// </summary>
        public static void InitLangVal(ResourceDictionary res)
        {
            var s = res[":#siglaLinguaX"];

            try
            {
                langVal[":#siglaLinguaX"] = s.ToString();
            }
            catch
            {
                langVal[":#siglaLinguaX"] = "eng";
            }

            foreach (System.Collections.DictionaryEntry entry in res)
            {
                // add dictionary languages-words
                langVal[entry.Key.ToString()] = entry.Value.ToString();
            }
        }

        /// <summary>
        /// Looks up "&lt;type name&gt;.Title", for example "MainWindow.Title". If the key is
        /// missing, the window keeps the title from its XAML.
        /// </summary>
        public static void SetLanguageDictionary(Window _this)
        {
            langVal.TryGetValue($"{_this.GetType().Name}.Title", out var t);

            if (t != null)
            {
                _this.Title = t;
            }
        }
    }
}

// Stand-in for the Britetec utility library (translations and the log file), not the real one.
// The Translator loads "<prefix><language>.txt" when such a file exists: one "text<TAB>translation"
// a line, kept under the context named by the prefix's file name; without one, texts stay as given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Britetec
{
    public class Translator
    {
        static readonly Dictionary<string, string> s_texts = new Dictionary<string, string>();

        public Translator(string filePrefix)
        {
            string context = Path.GetFileName(filePrefix).TrimEnd('_');
            string file = filePrefix + CultureInfo.CurrentUICulture.TwoLetterISOLanguageName + ".txt";
            if (!File.Exists(file))
            {
                return;
            }
            lock (s_texts)
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split('\t');
                    if (parts.Length == 2)
                    {
                        s_texts[context + "\n" + parts[0]] = parts[1];
                    }
                }
            }
        }

        public static string Translate(string context, string text)
        {
            lock (s_texts)
            {
                string translation;
                return s_texts.TryGetValue(context + "\n" + text, out translation) ? translation : text;
            }
        }
    }

    public class FileLogger
    {
    }
}

/*
 * Turns translation XML into nested dictionaries and resolves dotted keys against them. Each
 * element becomes an entry named by its id attribute or, without one, its tag name. Elements
 * holding text become strings, and the others become nested dictionaries. Translate appends the
 * language to the key and walks one dictionary level per dot-separated part.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace JalvaLin
{
    public class XmlTranslationProvider
    {
        private Dictionary<string, object> _translations = new Dictionary<string, object>();

        public XmlTranslationProvider(string translationFilePath)
        {
            AddTranslationFile("", translationFilePath);
        }

        /// <summary>
        /// Only the first child decides the kind of entry, so an element whose first child is text
        /// is stored as its whole InnerText; two entries with the same name at one level make
        /// Dictionary.Add throw.
        /// </summary>
        private static Dictionary<string, object> BuildDictionary(XmlNode root)
        {
            var dict = new Dictionary<string, object>();
            foreach (XmlNode child in root.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element)
                    continue;

                string name = child.Name;
                if (child.Attributes != null && child.Attributes["id"] != null)
                    name = child.Attributes["id"].Value;

                if (child.FirstChild == null || child.FirstChild.NodeType == XmlNodeType.Text)
                    dict.Add(name, child.InnerText);
                else
                    dict.Add(name, BuildDictionary(child));
            }
            return dict;
        }

        /// <summary>
        /// For example, parts [menu, file, en] reads dict["menu"]["file"]["en"]; a missing part, or
        /// a string where a dictionary is expected, throws.
        /// </summary>
        private static string GetDictValue(Dictionary<string, object> dict, List<string> parts)
        {
            if (parts.Count == 1)
                return (string)dict[parts[0]];

            return GetDictValue((Dictionary<string, object>)dict[parts[0]], parts.GetRange(1, parts.Count - 1));
        }

        public string Translate(string key, string twoLetterISOLanguageName)
        {
            try
            {
                // Key "menu.file" with language "de" becomes the path menu, file, de; any failure
                // returns null so the caller can try another language.
                return GetDictValue(_translations, new List<string>((key + "." + twoLetterISOLanguageName).Split(new[] { '.' })));
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// An empty path is ignored, which lets the constructor run without a file.
        /// </summary>
        public void AddTranslationFile(string prefix, string translationFilePath)
        {
            if (translationFilePath == "")
                return;

            if (!File.Exists(translationFilePath))
                throw new FileNotFoundException("Translation file not found: " + translationFilePath);

            using (var sr = new StreamReader(translationFilePath))
            {
                var root = sr.ReadToEnd();
                ParseTranslationXml(prefix, root);
            }
        }

        public void AddTranslationXml(string prefix, string translationXml)
        {
            ParseTranslationXml(prefix, translationXml);
        }

        private void ParseTranslationXml(string prefix, string translationXml)
        {
            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources such as DTDs.
            doc.XmlResolver = null;
            doc.LoadXml(translationXml);
            var dict = BuildDictionary(doc.DocumentElement);

            // With an empty prefix, top-level entries are also merged into the root so they are
            // reachable by their own names; the dictionary is then stored under the prefix itself,
            // so loading a second document with the same prefix throws.
            if (prefix == "")
            {
                foreach (var e in dict)
                {
                    if (!_translations.ContainsKey(e.Key))
                        _translations.Add(e.Key, e.Value);
                    else
                        throw new InvalidDataException(
                        "Translation key duplicates: " + e.Key);
                }
            }

            if (!_translations.ContainsKey(prefix)) _translations.Add(prefix, dict);
            else throw new InvalidDataException(
                    "Translation prefix duplicates: " + prefix);
        }
    }
}

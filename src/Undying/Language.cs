using System.Collections.Generic;
using SF;
using UnityEngine;

namespace Undying
{
    /// <summary>
    /// Translates terms with the term table, loaded once on first use; a term the table lacks comes back as
    /// it is.
    /// </summary>
    public static class Language
    {
        const string TermTableAddress = "Assets/_GameAssets/Localization/Terms.txt";
        static Dictionary<string, string> _terms;

        /// <summary>
        /// Each line of the table holds a term, a tab and its text.
        /// </summary>
        public static string GetTheTranslation(string term)
        {
            if (_terms == null)
            {
                _terms = new Dictionary<string, string>();
                var table = SAssetsManager.Instance.LoadAsset<TextAsset>(TermTableAddress).WaitForCompletion();
                foreach (var line in table.text.Split('\n'))
                {
                    var parts = line.TrimEnd('\r').Split('\t');
                    if (parts.Length == 2)
                    {
                        _terms[parts[0]] = parts[1];
                    }
                }
            }

            return _terms.TryGetValue(term, out var text) ? text : term;
        }
    }
}

// Replacement for Lean Localization (Lean.Localization): phrases by name for each language.
using System.Collections.Generic;

namespace Lean.Localization
{
    public static class LeanLocalization
    {
        public static string CurrentLanguage = "English";
        static readonly Dictionary<(string, string), string> phrases = new Dictionary<(string, string), string>();

        public static void AddPhrase(string language, string name, string text) => phrases[(language, name)] = text;

        /// <summary>The phrase for the current language, or null when there is none.</summary>
        public static string GetTranslationText(string name) =>
            phrases.TryGetValue((CurrentLanguage, name), out var text) ? text : null;
    }
}

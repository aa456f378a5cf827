// Stand-in for the Lean Localization store asset (no registry serves it); a small working replacement.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Lean.Localization
{
    /// <summary>
    /// Holds the scene's phrases per language; the static members find the one in the scene.
    /// </summary>
    public class LeanLocalization : MonoBehaviour
    {
        private readonly Dictionary<(string, string), string> phrases = new Dictionary<(string, string), string>();
        private readonly List<string> languages = new List<string>();
        private string currentLanguage;

        public void AddPhrase(string language, string phraseName, string text)
        {
            if (!languages.Contains(language))
            {
                languages.Add(language);
            }
            if (currentLanguage == null)
            {
                currentLanguage = language;
            }
            phrases[(language, phraseName)] = text;
        }

        public static string CurrentLanguage
        {
            get => FindObjectOfType<LeanLocalization>().currentLanguage;
            set
            {
                FindObjectOfType<LeanLocalization>().currentLanguage = value;
                foreach (var translator in FindObjectsOfType<LeanTMProTranslator>())
                {
                    translator.UpdateTranslation();
                }
            }
        }

        public static List<string> CurrentLanguages => FindObjectOfType<LeanLocalization>().languages;

        public static LeanTranslation GetTranslation(string name)
        {
            var localization = FindObjectOfType<LeanLocalization>();
            localization.phrases.TryGetValue((localization.currentLanguage, name), out var text);
            return new LeanTranslation { Text = text };
        }
    }

    /// <summary>
    /// A phrase's text in the current language.
    /// </summary>
    public class LeanTranslation
    {
        public string Text { get; set; }
    }

    /// <summary>
    /// Shows a phrase in the current language in the TextMeshProUGUI on its own object.
    /// </summary>
    public class LeanTMProTranslator : MonoBehaviour
    {
        private string phraseName;

        public string PhraseName
        {
            get => phraseName;
            set
            {
                phraseName = value;
                UpdateTranslation();
            }
        }

        public void UpdateTranslation()
        {
            GetComponent<TextMeshProUGUI>().text = LeanLocalization.GetTranslation(phraseName).Text;
        }
    }
}

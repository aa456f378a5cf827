/*
 * Serializable pair of strings, a name and a locale name.
 */
using UnityEngine;

[System.Serializable]
public class LocaleLanguageName
{
    public string name;
    public string localeName;
}

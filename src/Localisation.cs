using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Translates the game's texts into the system language. A language's table is the TextAsset
/// named after it under Resources, one "text&lt;tab&gt;translation" a line.
/// </summary>
public class Localisation : MonoBehaviour
{
    public static Localisation self;

    Dictionary<string, string> table = new Dictionary<string, string>();

    void Awake()
    {
        self = this;
        TextAsset asset = Resources.Load<TextAsset>(Application.systemLanguage.ToString());
        if (asset != null)
        {
            foreach (string line in asset.text.Split('\n'))
            {
                string[] pair = line.TrimEnd('\r').Split('\t');
                if (pair.Length == 2)
                    table[pair[0]] = pair[1];
            }
        }
    }

    /// <summary>
    /// The text in the system language, or the text as given where the table has none.
    /// </summary>
    public string Convert(string text)
    {
        string translated;
        return table.TryGetValue(text, out translated) ? translated : text;
    }
}

/*
 * Picks the interface language in Awake: the system language name is used when it is English,
 * Spanish, Portuguese or Russian, and English is used otherwise. The match compares the
 * SystemLanguage enum name exactly, so a new entry must be spelled like that enum member.
 */
using UnityEngine;
using System.Collections.Generic;

public class setSystemLanguage : MonoBehaviour {

    private List<string> languages;

	// Use this for initialization
	void Awake () {
        languages = new List<string>();
        languages.Add("English");
        languages.Add("Spanish");
        languages.Add("Portuguese");
        languages.Add("Russian");

        string currentLanguage = Application.systemLanguage.ToString();

        if (languages.Contains(currentLanguage))
        {
            LocalizationText.SetLanguage(currentLanguage);
        }
        else
        {
            LocalizationText.SetLanguage("English");
        }
    }
	
	// Update is called once per frame
	void Update () {

	}

}

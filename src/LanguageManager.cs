/*
 * Switches a fixed set of UI Text elements between Turkish and English. Start reads the saved
 * "Lang" preference, picks one from the device system language on first run, saves it, and then
 * applies it through the string overload. The Transform overload suits UI buttons, because the
 * button's name selects the language and is saved. Both overloads fill texts[i] from the chosen
 * array at the same index, so TR, EN and texts must stay parallel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour
{
    public Text[] texts;
    public string[] TR;
    public string[] EN;

    public GameObject TRbtn;
    public GameObject ENbtn;

    // Use this for initialization
    void Start()
    {
        
        // "YOK" is only a marker meaning no language has been stored yet.
        string lang = PlayerPrefs.GetString("Lang", "YOK");
        if(lang=="YOK")
        {
            if(Application.systemLanguage == SystemLanguage.Turkish)
            {
                lang = "TR";
            }
            else
            {
                lang = "EN";
            }

            PlayerPrefs.SetString("Lang", lang);
        }
        ChangeLanguage(lang);
    }

    public void ChangeLanguage(Transform languageButton)
    {
        // TR and EN are read with the same index as texts, so a length mismatch stops here without
        // changing any text.
        if (TR.Length != texts.Length || EN.Length != texts.Length)
        {
            Debug.Log("DİL STRINGLERI ESIT UZUNLUKTA DEĞİL !!!");
            return;
        }

        string[] selectedLanguage = new string[0];

        switch (languageButton.name)
        {
            case "TR":
                selectedLanguage = TR;
                PlayerPrefs.SetString("Lang", "TR");
                break;
            case "EN":
                selectedLanguage = EN;
                PlayerPrefs.SetString("Lang", "EN");
                break;
        }

        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                // Turns the two characters backslash and n, as typed in the Inspector, into a real
                // line break.
                texts[i].text = selectedLanguage[i].Replace("\\n", "\n");
            }
        }
    }

    public void ChangeLanguage(string language)
    {
        if (TR.Length != texts.Length || EN.Length != texts.Length)
        {
            Debug.Log("DİL STRINGLERI ESIT UZUNLUKTA DEĞİL !!!");
            return;
        }

        string[] selectedLanguage = new string[0];

        switch (language)
        {
            case "TR":
                selectedLanguage = TR;
                // Also toggles the two language buttons so that the one matching the applied
                // language is active and the other is hidden.
                if (TRbtn != null)
                {
                    ENbtn.SetActive(false);
                    TRbtn.SetActive(true);
                }
                break;
            case "EN":       
                selectedLanguage = EN;
                if (TRbtn != null)
                {
                    ENbtn.SetActive(true);
                    TRbtn.SetActive(false);
                }
                break;
        }

        for (int i = 0; i < texts.Length; i++)
        {
            if (texts[i] != null)
            {
                texts[i].text = selectedLanguage[i].Replace("\\n", "\n");           // \\n --> \n
            }
        }
    }


}

using UnityEngine;

public class ThemeManager : MonoBehaviour
{
    public GameObject[] Temalar;
    private int aktifTema = 0;

    // Hides the active theme and shows the next, going round.
    public void TemaDegistir()
    {
        Temalar[aktifTema].SetActive(false);
        aktifTema = (aktifTema + 1) % Temalar.Length;
        Temalar[aktifTema].SetActive(true);
    }
}

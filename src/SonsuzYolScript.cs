using System.Collections.Generic;
using UnityEngine;

public class SonsuzYolScript : MonoBehaviour
{
    public List<Transform> PuanHavuzu = new List<Transform>();

    // Toplanan puan objesi gizlenir ve yolun havuzunda saklanir.
    public void PuanObjesiniHavuzaYolla(Transform puanObjesi)
    {
        puanObjesi.gameObject.SetActive(false);
        PuanHavuzu.Add(puanObjesi);
    }
}

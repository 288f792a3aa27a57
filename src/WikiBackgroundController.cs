/*
 * Shows only the listBG entry at index and hides the rest; an out-of-range index throws after
 * hiding all.
 */
using System.Collections.Generic;
using UnityEngine;

public class WikiBackgroundController : MonoBehaviour
{
    public List<GameObject> listBG = new List<GameObject>();

    public void SetupBackground(int index)
    {
        foreach (GameObject bg in listBG)
        {
            bg.SetActive(false);
        }
        listBG[index].SetActive(true);
    }
}

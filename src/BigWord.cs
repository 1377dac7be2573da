/*
 * Copies one string into every Text listed in allUI so they all show the same words; setText needs
 * allUI and each of its entries assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class BigWord : MonoBehaviour
{
    public List<Text> allUI;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void setText(string txt)
    {
        for (int i = 0; i < allUI.Count; i++)
        {
            allUI[i].text = txt;
        }
    }
}

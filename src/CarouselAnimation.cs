/*
 * Marks the selected carousel page. At startup, and whenever GetCurrentObject gets a page index, a
 * coroutine waits for the end of the frame and then switches on the Toggle of that child of this
 * object's HorizontalScrollSnap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using DG.Tweening;

public class CarouselAnimation : MonoBehaviour
{
    HorizontalScrollSnap HSS;
    Transform selectedObject;

    private void Awake()
    {
        HSS = GetComponent<HorizontalScrollSnap>();
    }

    void Start()
    {
        GetCurrentObject(0);
    }

    void Update()
    {

    }

    public void GetCurrentObject(int page)
    {
        StartCoroutine(GetObject(page));
    }

    IEnumerator GetObject(int page)
    {
        yield return new WaitForEndOfFrame();
        selectedObject = HSS.ChildObjects[page].transform;
        selectedObject.GetComponent<Toggle>().isOn = true;
    }
}

/*
 * Makes a row of transforms act as a single-choice selector. The first child of each entry is
 * shown only for the selected entry. The selected index is reported through OnSelectIndex on
 * Start, on click and on SetIndex.
 */
using System;
using UnityEngine;

public class CheckBox : MonoBehaviour
{
    public Action<int> OnSelectIndex;

    private int defaultIndex;
    public Transform[] objs;

    public int DefaultIndex
    {
        get { return defaultIndex; }
        set { defaultIndex = value; }
    }

    void Start()
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].GetChild(0).gameObject.SetActive(i == defaultIndex);
            FensaBex.Common.EventTriggerListener.Get(objs[i]).OnClick += OnClick;
        }

        if (OnSelectIndex != null)
            OnSelectIndex(defaultIndex);
    }

    private void OnClick(GameObject obj)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            // Matching is by GameObject name, so every entry sharing the clicked name is marked,
            // and each one fires OnSelectIndex with its own index.
            objs[i].GetChild(0).gameObject.SetActive(objs[i].name == obj.name);
            if (objs[i].name == obj.name)
            {
                if (OnSelectIndex != null)
                    OnSelectIndex(i);
            }
        }
    }

    public void SetIndex(int index)
    {
        for (int i = 0; i < objs.Length; i++)
        {
            objs[i].GetChild(0).gameObject.SetActive(i == index);
        }

        if (OnSelectIndex != null)
            OnSelectIndex(index);
    }

    void Update()
    {
    }
}

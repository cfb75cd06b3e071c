/*
 * Fades individual digit sprites. DisplayDate holds one DisplayDateNum per digit position, and
 * each DisplayDateNum collects its children's SpriteRenderers at Start. A sprite is addressed by
 * position index and child index, and only its alpha is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisplayDate : MonoBehaviour
{
    public List<DisplayDateNum> diaplayDateNums = new List<DisplayDateNum>();

    // Use this for initialization
    void Start()
    {
        
    }

    public void Reset()
    {
        // Sets alpha 0 on each renderer already in the lists, whether it was gathered by
        // DisplayDateNum.Start or assigned in the inspector.
        for (int i = 0; i < diaplayDateNums.Count; i++)
        {
            for (int j = 0; j < diaplayDateNums[i].spriteRenderers.Count; j++)
            {
                OnDisplayNum(i, j, 0);
            }
        }
    }

    public void OnDisplayNum(int order, int num, float aphla)
    {
        diaplayDateNums[order].ChangeColor(num, aphla);
    }
}

public class DisplayDateNum : MonoBehaviour
{
    public List<SpriteRenderer> spriteRenderers = new List<SpriteRenderer>();

    void Start()
    {
        for (int i = 0; i < this.transform.childCount; i++)
        {
            spriteRenderers.Add(this.transform.GetChild(i).GetComponent<SpriteRenderer>());
        }
    }

    public void ChangeColor(int num, float alpha)
    {
        // Color stays white, so only opacity changes; num is the child's order index.
        spriteRenderers[num].color = new Color(1, 1, 1, alpha);
    }
}

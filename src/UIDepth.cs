using UnityEngine;

/// <summary>
/// Attach this script to UI elements that you absolutely want to be drawn last. Useful for FPSLabel, for example.
/// </summary>

public class UIDepth : MonoBehaviour
{
    public int order;
    public bool isUI = true;
    void Start()
    {
        // A Canvas with overrideSorting is ensured so sortingOrder applies independently of the
        // parent canvas. This is applied once, in Start.
        if (isUI)
        {
            var c = GetComponent<Canvas>();
            if (c == null)
                c = gameObject.AddComponent<Canvas>();
            c.overrideSorting = true;
            c.sortingOrder = this.order;
        }
        else
        {
                // Non-UI objects instead set sortingOrder on every active child Renderer.
                Renderer[] r = this.GetComponentsInChildren<Renderer>();
                foreach (Renderer t in r)
                {
                    t.sortingOrder = order;
                }
        }
    }
}

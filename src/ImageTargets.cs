/*
 * Forwards Vuforia tracking changes from the image targets under this object to one OnChange
 * event, as a found flag plus a 1-based ArContent index. Indices come from child order in Awake,
 * and IsScan lets another screen mute the forwarding while content plays.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Vuforia;

public class ImageTargets : MonoBehaviour
{
    public Action<bool, ArContent>
        OnChange; //指示是否已经扫到图，第二个参数，指示扫描到了那一幅图

    public static ImageTargets Instance;

    /// <summary>
    /// Maps each child's TrackableName to its 1-based position among the children that carry an
    /// ImageTargetBehaviour. The value is cast straight to ArContent, so the enum must follow that
    /// order. A duplicate name makes Add throw.
    /// </summary>
    private Dictionary<string, int> _imageNames;
    public bool IsScan = true;

	private void Awake()
    {
        Instance = this;
        _imageNames = new Dictionary<string, int>();
        int index = 0;
        foreach (Transform item in this.transform)
        {
            DefaultTrackableEventHandler info = item.GetComponent<DefaultTrackableEventHandler>();
            if (info != null)
            {
                info.OnChange += Found;
            }

            ImageTargetBehaviour imageTarget = item.GetComponent<ImageTargetBehaviour>();
            if (imageTarget != null)
            {
                index++;
                _imageNames.Add(imageTarget.TrackableName,index);
            }
        }
    }

    private void Destroy()
    {
        foreach (Transform item in this.transform)
        {
            DefaultTrackableEventHandler info = item.GetComponent<DefaultTrackableEventHandler>();
            if (info != null)
            {
                info.OnChange -= Found;
            }
        }
    }

    private void Found(DefaultTrackableEventHandler handler, TrackableBehaviour.Status status, string textName)
    {
        // DETECTED and TRACKED count as found; every other status reports the image as lost.
        if (status == TrackableBehaviour.Status.DETECTED || status == TrackableBehaviour.Status.TRACKED)
        {
            FoundAr(true, textName);
        }
        else
        {
            FoundAr(false, textName);
        }
    }

    private void FoundAr(bool isFound, string textName)
    {
        if (!IsScan)
        {
            return;
        }
        int content = 0;
        // Names not collected in Awake are dropped without raising OnChange.
        if (_imageNames.TryGetValue(textName, out content))
        {
            print("isFound----" + textName +"  "+content);
            OnChange?.Invoke(isFound, (ArContent)content);
        }
    }
}

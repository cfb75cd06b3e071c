/*
 * On Start, cross-fades the Animator on myAnimator into the state named by string1, with
 * goustringTime as the transition duration.
 */
using UnityEngine;

/// <summary>
/// 开始的时候播放的动画 动画部分是放在prefab中
/// </summary>
public class StartAnimation : MonoBehaviour
{
    public GameObject myAnimator;
    public string string1;
    public float goustringTime=0.5f;
    void Start()
    {
        myAnimator.GetComponent<Animator>().CrossFade(string1, goustringTime);
    }

}

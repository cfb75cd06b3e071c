/*
 * Each frame, turns the character to face the direction of the horizontal input axis, and passes
 * the axis magnitude to the animator's Forward parameter.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour
{
    private Animator animator;

    // Use this for initialization
    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    private void Update()
    {
        var forward = Input.GetAxis("Horizontal");
        var angle = transform.localEulerAngles;
        // With zero input the yaw is left alone, so the character keeps facing its last direction.
        if (forward < 0)
        {
            angle.y = 180;
        }
        else if (forward > 0)
        {
            angle.y = 0;
        }
        transform.localRotation = Quaternion.Euler(angle);
        animator.SetFloat("Forward", Mathf.Abs(forward));
    }
}

/*
 * Drives a SpriteCycle from a target for parallax. The target's x times factor.x sets the cycle
 * position, and its y times factor.y sets this object's local y. The main camera is used when no
 * target is set.
 */
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof (SpriteCycle))]
public class SpriteCycleParallax : MonoBehaviour
{
    public Transform target;
    public Vector2 factor;
    private SpriteCycle spriteCicle;

    private void Awake()
    {
        spriteCicle = GetComponent<SpriteCycle>();
    }

    private void Start()
    {
        if (!target && Camera.main)
        {
            target = Camera.main.transform;
        }
    }

    private void Update()
    {
        if (target && spriteCicle)
        {
            spriteCicle.position = target.position.x*factor.x;
            var pos = transform.localPosition;
            pos.y = target.position.y*factor.y;
            transform.localPosition = pos;
        }
    }
}

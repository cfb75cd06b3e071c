/*
 * Moves an object from ptStart to ptTarget along a vertical arc: z at constant speedZ, x at a
 * constant rate, and y starting from angleStart under a constant acceleration solved to land on
 * ptTarget.y. Reset computes distance, time, velocity and acceleration in that order, then
 * unpauses. Start pauses the motion only if Reset has not already run. Update integrates the
 * motion, optionally tilts or turns the object, scales it by progress along z when IsScale is set,
 * and pauses and fires OnEndCallBack once z passes ptTarget.z.
 */
using UnityEngine;
using static FensaBex.Common.Delegates;

public class AniTwoPointParabola : MonoBehaviour
{
    [HideInInspector]
    public Vector3 ptTarget;
    [HideInInspector]
    public Vector3 ptStart;

    public float speedZ;
    public float angleStart = 45;
    /// <summary>
    /// The scale at arrival is maxScale·scale. Reset sets the size to scale alone.
    /// </summary>
    public float maxScale =1f;
    public float scale = 1f;
    public bool IsScale;

    
    private Vector3 distance;

    private Vector3 speed = new Vector3();

    private float time;
    private float acc = 0f;
    private Vector3 lPosition = new Vector3();

    public bool IsRotate;
    public bool IsLookAt;
    public bool paused;
    /// <summary>
    /// Lets a Reset called before Start keep the motion running instead of being paused by Start.
    /// </summary>
    private bool resetCalled;

    protected float eulerAngles;
    public NotifierObject OnEndCallBack;
    public Vector3 lookAtVt3;

    private void Start()
    {
        // Start runs before the first Update, so an object never reset stays still.
        if (!resetCalled) paused = true;
        speedZ = Mathf.Abs(speedZ);
    }

    protected void Update()
    {
        if (paused)
        {
            return;
        }
        // Only y accelerates; x and z move at constant speed.
        speed.y += acc * Time.deltaTime;

        if (IsRotate)
        {
            transform.localEulerAngles = new Vector3(-Mathf.Atan2(speed.y, speedZ) * Mathf.Rad2Deg, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        else
        {
            // With IsRotate off, the tilt is only recorded, and the transform is turned by the
            // IsLookAt branch instead.
            eulerAngles = -Mathf.Atan2(speed.y, speedZ) * Mathf.Rad2Deg;
            if (IsLookAt)
            {
                transform.right = lookAtVt3;
                transform.up = lookAtVt3;
                transform.forward = lookAtVt3;

                // Slerp with t = deltaTime closes a fraction of the remaining angle each frame,
                // and the rotation snaps once it is within 1 degree.
                Quaternion targetRotation = Quaternion.Euler(lookAtVt3.x, lookAtVt3.y, lookAtVt3.z);
                // Smoothly rotate towards the target point.
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime);
                if (Quaternion.Angle(targetRotation, transform.rotation) < 1f)
                {
                    transform.rotation = targetRotation;
                }
            }
        }

        lPosition.x += speed.x * Time.deltaTime;
        // The half-acceleration term offsets the velocity having been updated first, giving v·dt +
        // ½a·dt² for the old velocity.
        lPosition.y += speed.y * Time.deltaTime - 0.5f * acc * Time.deltaTime * Time.deltaTime;
        lPosition.z += speed.z * Time.deltaTime;

        transform.position = lPosition;

        if (IsScale)
        {
            float total = 1f;
            // The factor is maxScale·(1 − remaining z / total z)·scale. For example, with z from 0
            // to 10, at z = 4 it is 1 − 6/10 = 0.4. The object starts at zero size, and equal
            // start and target z divide by zero.
            transform.localScale = Vector3.one * maxScale * (total - Mathf.Abs(transform.position.z - ptTarget.z) * 1 / Mathf.Abs(ptStart.z - ptTarget.z)) * scale;
        }

        if (ptTarget.z > ptStart.z)
        {
            if (transform.position.z > ptTarget.z)
            {
                paused = true;
                
                if (OnEndCallBack != null) OnEndCallBack(gameObject);
            }
        }
        else
        {
            if (transform.position.z < ptTarget.z)
            {
                paused = true;

                if (OnEndCallBack != null) OnEndCallBack(gameObject);
            }
        }
    }
    public void Reset()
    {
        transform.localScale = Vector3.one * scale;
        lPosition = Vector3.zero;
        speed = Vector3.zero;
        acc = 0;
        // The start position must be set before UpdateDistance, which measures from
        // transform.position.
        transform.position = ptStart;
        if (IsRotate)
        {
            transform.localEulerAngles = new Vector3(-angleStart, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        else
        {
            eulerAngles = -angleStart;
        }
        lPosition = transform.position;

        UpdateDistance();
        UpdateSpeedAndTime();
        UpdateAccelerate();

        resetCalled = true;
        paused = false;
    }
    private void UpdateDistance()
    {
        distance.x = ptTarget.x - transform.position.x;
        distance.y = ptTarget.y - transform.position.y;
        distance.z = ptTarget.z - transform.position.z;
    }

    /// <summary>
    /// Time is |distance.z| / speedZ. The starting speed.y is −speedZ·tan(−angleStart), which is
    /// +10 for 45° and speedZ 10. The x speed spreads distance.x evenly over the time; for example,
    /// 6 over 2 s gives 3.
    /// </summary>
    private void UpdateSpeedAndTime()
    {
        //时间才最开始就要多少秒能达到
        time = Mathf.Abs(distance.z) / speedZ;
        speed.z = distance.z > 0 ? speedZ : -speedZ;
        if (IsRotate)
        {
            speed.y = -speedZ * Mathf.Tan(transform.localEulerAngles.x * Mathf.Deg2Rad);
        }
        else
        {
            speed.y = -speedZ * Mathf.Tan(eulerAngles * Mathf.Deg2Rad);
        }
        speed.x = distance.x / time;
    }

    private void UpdateAccelerate()
    {
        // This solves d = |v|·t + ½a·t². For example, with distance.y 0, speed.y 10 and time 2,
        // acc = −10, so y rises and returns to the target height at t = 2.
        acc = 2 * (distance.y - Mathf.Abs(speed.y) * time) / Mathf.Pow(time, 2);
    }
}

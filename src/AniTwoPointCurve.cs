/*
 * Moves an object from ptStart to the z-plane of ptTarget along a curve: z advances at a constant
 * speed, while x and y start from launch angles and change under constant accelerations. The
 * accelerations are solved so that x and y reach the target when z does. Reset must run first. It
 * places the object at ptStart, derives distance, flight time, starting velocity and accelerations
 * in that order, then sets noPaused. After that, Update advances velocity and position each frame,
 * tilts toward the current heading, and fires OnEndCallBack once z passes ptTarget.z. With
 * IsRotate off, the tilt is kept in eulerAnglesX/Y instead of on the transform.
 */
using UnityEngine;
using static FensaBex.Common.Delegates;

public class AniTwoPointCurve : MonoBehaviour
{
    [HideInInspector]
    public Vector3 ptTarget;
    [HideInInspector]
    public Vector3 ptStart;

    /// <summary>
    /// Forward speed in units per second. Reset stores its absolute value, so the direction comes
    /// from the sign of distance.z. A zero value makes the flight time a division by zero.
    /// </summary>
    public float speedZ;
    /// <summary>
    /// Launch angles in degrees. angleStartY sets the starting vertical speed and angleStartX the
    /// starting horizontal speed. With speedZ 10 and 45 degrees, each starting speed has magnitude
    /// 10.
    /// </summary>
    public float angleStartY = 45;
    public float angleStartX = 45;

    /// <summary>
    /// Constant accelerations solved in UpdateAccelerate; Reset clears accx and accy.
    /// </summary>
    private float accx = 0;
    private float accy = 0;
    private float accz = 0;
    
    private Vector3 distance;

    /// <summary>
    /// Current velocity. Its x and y parts change every frame, while z stays at ±speedZ.
    /// </summary>
    private Vector3 speed = new Vector3();

    /// <summary>
    /// Flight time in seconds for z to cover the whole distance.
    /// </summary>
    private float time;
    /// <summary>
    /// Integrated world position, copied to the transform each frame.
    /// </summary>
    private Vector3 lPosition = new Vector3();

    public bool IsRotate;
    /// <summary>
    /// True while moving. Reset sets it, and Update clears it when the target plane is crossed.
    /// </summary>
    public bool noPaused;


    protected float eulerAnglesY;
    protected float eulerAnglesX;

    public NotifierObject OnEndCallBack;



    protected void Update()
    {
        if (noPaused)
        {
            // Velocity is advanced before position; the half-acceleration term in the position
            // step compensates for this.
            speed.x += accx * Time.deltaTime;
            speed.y += accy * Time.deltaTime;

            if (IsRotate)
            {
                // The pitch and yaw come from the velocity direction relative to speedZ. For
                // example, speed.y 10 with speedZ 10 gives atan2 = 45°, stored as -45.
                transform.localEulerAngles = new Vector3(-Mathf.Atan2(speed.y, speedZ) * Mathf.Rad2Deg, -Mathf.Atan2(speed.x, speedZ) * Mathf.Rad2Deg, transform.localEulerAngles.z);
            }
            else
            {
                eulerAnglesY = -Mathf.Atan2(speed.y, speedZ) * Mathf.Rad2Deg;
                eulerAnglesX = -Mathf.Atan2(speed.x, speedZ) * Mathf.Rad2Deg;
            }

            // This is (v+a·dt)·dt − ½a·dt², which equals v·dt + ½a·dt² for the old velocity, so
            // each step is exact under constant acceleration.
            lPosition.x += speed.x * Time.deltaTime - 0.5f * accx * Time.deltaTime * Time.deltaTime;
            lPosition.y += speed.y * Time.deltaTime - 0.5f * accy * Time.deltaTime * Time.deltaTime;
            lPosition.z += speed.z * Time.deltaTime;

            transform.position = lPosition;

            // Only z decides the end, in the direction of travel. The position is not clamped, so
            // it can pass ptTarget by up to one frame's step.
            if (ptTarget.z > ptStart.z)
            {
                if (transform.position.z > ptTarget.z)
                {
                    noPaused = false;
                    
                    if (OnEndCallBack != null) OnEndCallBack(gameObject);
                }
            }
            else
            {
                if (transform.position.z < ptTarget.z)
                {
                    noPaused = false;
                    
                    if (OnEndCallBack != null) OnEndCallBack(gameObject);
                }
            }
        }
    }

    public void Reset()
    {
        speedZ = Mathf.Abs(speedZ);

        lPosition = Vector3.zero;
        speed = Vector3.zero;
        accx = accy = 0;
        // The start position must be set before UpdateDistance, which measures from
        // transform.position.
        transform.position = ptStart;
        if (IsRotate)
        {
            // In IsRotate mode the angles live on the transform, and UpdateSpeedAndTime reads them
            // back from there.
            transform.localEulerAngles = new Vector3(-angleStartY, -angleStartX, transform.localEulerAngles.z);
        }
        else
        {
            eulerAnglesY = -angleStartY;
            eulerAnglesX = -angleStartX;
        }
        
        lPosition = transform.position;

        // Order matters: time needs distance, and the accelerations need both time and the
        // starting speed.
        UpdateDistance();
        UpdateSpeedAndTime();
        UpdateAccelerate();

        noPaused = true;
    }

    private void UpdateDistance()
    {
        distance.x = ptTarget.x - transform.position.x;
        distance.y = ptTarget.y - transform.position.y;
        distance.z = ptTarget.z - transform.position.z;
    }

    /// <summary>
    /// Time is |distance.z| / speedZ; for example, 20 / 10 = 2 s. The starting x and y speeds are
    /// −speedZ·tan(angle). Negating the stored −45° gives +10 for speedZ 10.
    /// </summary>
    private void UpdateSpeedAndTime()
    {
        //时间才最开始就要多少秒能达到
        time = Mathf.Abs(distance.z) / speedZ;
        speed.z = distance.z > 0 ? speedZ : -speedZ;
        if (IsRotate)
        {
            speed.y = -speedZ * Mathf.Tan(transform.localEulerAngles.x * Mathf.Deg2Rad);
            speed.x = -speedZ * Mathf.Tan(transform.localEulerAngles.y * Mathf.Deg2Rad);
        }
        else
        {
            speed.x = -speedZ * Mathf.Tan(eulerAnglesX * Mathf.Deg2Rad);
            speed.y = -speedZ * Mathf.Tan(eulerAnglesY * Mathf.Deg2Rad);
        }
    }

    private void UpdateAccelerate()
    {
        // This solves d = |v|·t + ½a·t² for a. For example, with distance.y 0, speed.y 10 and time
        // 2: accy = 2·(0 − 20)/4 = −10, and y returns to 0 at t = 2.
        accx = 2 * (distance.x - Mathf.Abs(speed.x) * time) / Mathf.Pow(time, 2);
        accy = 2 * (distance.y - Mathf.Abs(speed.y) * time) / Mathf.Pow(time, 2);

        // A positive eulerAnglesX comes from a negative angleStartX. Here x starts moving away
        // from the target, and the acceleration is chosen so that x still equals distance.x at
        // time: −|v|t + ½·2(d+|v|t)/t²·t² = d.
        if (eulerAnglesX > 0)
        {
            if (distance.x >= 0)
            {
                speed.x = Mathf.Abs(speed.x) * -1;
                accx = Mathf.Abs(2 * (-distance.x - Mathf.Abs(speed.x) * time) / Mathf.Pow(time, 2));
            }
            else
            {
                speed.x = Mathf.Abs(speed.x);
                accx = Mathf.Abs(accx) * -1;
            }
        }
    }
}

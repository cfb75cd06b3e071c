/*
 * Moves this transform in local space from startPoint to endPoint, each shifted by a delta, along
 * a path bent along local z by a constant acceleration g. Reset computes the flight time from the
 * straight distance and ShotSpeed, and a starting velocity whose z part offsets g. FixedUpdate
 * then steps the motion until the flight time has passed. Reset leaves the transform where it is,
 * and FixedUpdate adds displacement from there.
 */
using UnityEngine;

namespace FensaBex.Common
{
    public class CurveMove : MonoBehaviour
    {
        public bool isSlerp { get; set; }

        /// <summary>
        /// Speed along the straight line in units per second; zero makes the flight time infinite.
        /// </summary>
        public float ShotSpeed = 2;
        public float g = -2f; //重力加速度 

        public Transform startPoint;
        public Transform endPoint;

        private float time;
        private Vector3 speed;
        private Vector3 Gravity;
        private Vector3 currentAngle;
        private Vector3 startPos;
        private Vector3 endPos;
        private float dTime;

        public void Reset(Vector3 startDetla, Vector3 endDelta)
        {
            dTime = 0;
            startPos = startPoint.localPosition + startDetla;
            endPos = endPoint.localPosition + endDelta;
            isSlerp = true;
            time = Vector3.Distance(startPos, endPos) / ShotSpeed;
            // The extra −½·g·t on z cancels the ½·g·t² that gravity adds over the flight. For
            // example, with g −2 and time 2, z starts 2 units per second faster, arcs, and lands
            // on endPos.z.
            speed = new Vector3((endPos.x - startPos.x) / time, (endPos.y - startPos.y) / time,
                    (endPos.z - startPos.z) / time - 0.5f * g * time);
            Gravity = Vector3.zero;
        }


        private void FixedUpdate()
        {
            if (isSlerp != true) return;
            // dTime is advanced before use, so the first step already includes one step of
            // gravity.
            Gravity.z = g * (dTime += Time.fixedDeltaTime); //在不脱离父物体的情况下模拟重力
            transform.localPosition += (speed + Gravity) * Time.fixedDeltaTime;
            // The stop is tested on the flight time, and the object is placed on the end point.
            if (dTime >= time)
            {
                transform.localPosition = endPos;
                isSlerp = false;
            }
        }
    }
}

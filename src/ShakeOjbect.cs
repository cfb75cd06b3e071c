/*
 * Shakes a UI element for setShakeTime seconds after shake() is called, jumping to a new random
 * offset from its rest position shakeFps times per second and then snapping back.
 */
using UnityEngine;
public class ShakeOjbect : MonoBehaviour
{
    public float shakeLevel = 20f;
    public float setShakeTime = 0.8f;
    public float shakeFps = 15f;
    float shakeDelta = 0.005f;
    float fps;
    float shakeTime;
    float frameTime;
    Vector2 changePos;
    Vector2 startPos;
    bool isshake;
    RectTransform rectTransform;
    // Start is called before the first frame update
    void Start()
    {
        rectTransform = transform.GetComponent<RectTransform>();
        shakeTime = setShakeTime;
        fps = shakeFps;
        frameTime = 0;
        // Start sets shakeDelta to 0.5, overriding the field's initial value; with shakeLevel 20
        // each offset axis falls between 0.5 × -1 = -0.5 and 0.5 × 19 = 9.5.
        shakeDelta = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        if (isshake && shakeTime > 0)
        {
            shakeTime -= Time.deltaTime;
            //止损条件
            if (shakeTime <= 0)
            {
                // Restores the rest position and resets every counter, so the next shake() runs a
                // full-length shake.
                rectTransform.transform.localPosition = startPos;
                isshake = false;
                shakeTime = setShakeTime;
                fps = shakeFps;
                frameTime = 0;
                shakeDelta = 0.5f;
                return;
            }
            frameTime = frameTime + Time.deltaTime;
            // With shakeFps 15 a new offset is picked about every 0.067 s, about 12 jumps in the
            // default 0.8 s.
            if (frameTime > 1.0 / fps)
            {
                frameTime = 0;
                //得到一个新的随机力度
                float newAmplitudeX = shakeDelta * (-1.0f + shakeLevel * Random.value);
                float newAmplitudeY = shakeDelta * (-1.0f + shakeLevel * Random.value);

                changePos = new Vector2(newAmplitudeX, newAmplitudeY);

                // The offset is added to startPos, so the shake is centred near the element's
                // rest position.
                transform.localPosition = startPos + changePos;
            }
        }


    }
    public void shake()
    {
        isshake = true;
        // The current position becomes the rest point the shake returns to.
        startPos = changePos = transform.localPosition;
    }
}

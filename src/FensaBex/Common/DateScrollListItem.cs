/*
 * Each picker entry checks every frame how far it is, vertically, from the mTarget marker. Under
 * 25 units it reports itself to its DateScrollList as the selection and is drawn enlarged in dark
 * text. From 25 to 60 it goes back to normal size and gray. Beyond 60 it keeps whatever look it
 * last had.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace FensaBex.Common
{
    public class DateScrollListItem : MonoBehaviour
    {
        public DateScrollList DateScrollList;

        public Transform mTarget;

        Color mBlack = new Color(0.24444444f, 0.24444444f, 0.24444444f);

        Color mGray = new Color(0.64f, 0.64f, 0.64f);

        Text mText;
        public int mValue;

        [Range(1f, 2f)]
        public float mSize = 1f;

        void Awake()
        {
            mText = GetComponent<Text>();
        }

        void Update()
        {
            float distance = Mathf.Abs(mTarget.position.y - transform.position.y);

            if (distance <= 60)
            {
                if (distance < 25)
                {
                    DateScrollList.SetObj(gameObject, mValue);
                    transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                    mText.color = mBlack;
                }
                else
                {
                    ChangeObj(distance);
                }
            }
        }

        void ChangeObj(float n)
        {
            mText.color = mGray;
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }
}

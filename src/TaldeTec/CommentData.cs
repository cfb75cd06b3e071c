/*
 * Holds one comment's author, text, time and like state, built from fetched comment DTOs and from
 * live comment events.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace TaldeTec
{
    public class CommentData
    {
        public int Id;
        public DateTime DateTime;
        public String Name;
        public String Image;
        public String Content;
        public long UserId;

        public int LikeNums;
        public bool isLike;
    }
}

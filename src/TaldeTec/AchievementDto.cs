/*
 * Holds one user achievement as properties plus a public UserId field; Json.NET serializes public
 * fields and properties alike by default.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace TaldeTec
{
    /// <summary>
    /// 用户成就Dto
    /// </summary>
    public class AchievementDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string BadgePicture { get; set; }

        public int State { get; set; }

        public string GetTime { get; set; }

        public string Condition { get; set; }

        public long UserId;
    }
}

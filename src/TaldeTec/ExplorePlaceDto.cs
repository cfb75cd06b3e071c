/*
 * Describes one explore place: name, type and subtype, introduction, map position as a string,
 * linked event ids, a completion flag and a Together string.
 */
using System;
using System.Collections.Generic;

namespace TaldeTec
{
    public class ExplorePlaceDto
    {
        public int Id;
        public string Name;
        public int Type;
        public string SubType;
        public string Introduction;
        public string PosInUnityMap;
        public List<int> EventIds;
        public bool isComplete;
        public string Together;
    }
}

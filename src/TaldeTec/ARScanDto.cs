/*
 * Holds one AR scan entry's id, icon path, introduction and picture list.
 */
using System.Collections.Generic;

namespace TaldeTec
{
    public class ARScanDto
    {
        public int Id;
        public string PathIcon;
        public string Introduce;
        public List<string> Pictures;
    }
}

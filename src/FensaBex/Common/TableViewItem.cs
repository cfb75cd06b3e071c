using UnityEngine;

namespace FensaBex.Common
{
    /// <summary>
    /// A cell of a TableView: the row it shows and, in a TableViewSection, whether its section is
    /// open. TableView adds it to every cell it makes.
    /// </summary>
    public class TableViewItem : MonoBehaviour
    {
        public int Index;
        public bool isOpen;
    }
}

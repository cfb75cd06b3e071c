/*
 * Test component that takes the TableView on its own object, names each item after its index,
 * registers an empty click handler and builds viewCount items.
 */
using UnityEngine;
namespace FensaBex.Common
{
    public class TableViewTest : MonoBehaviour
    {
        TableView tableView;
        public int viewCount = 4;
        void Start()
        {
            tableView = gameObject.GetComponent<TableView>();
            // Callbacks are assigned before InitList so they are already set when the list is
            // built.
            tableView.SetItemCallBack = ItemCall;
            tableView.SetOnClickBack = OnClick;
            tableView.InitList(viewCount);
        }

        private void ItemCall(GameObject go,int index)
        {
            go.name = index.ToString();
        }
        private void OnClick(GameObject go, int index)
        {

        }
        // Update is called once per frame
        void Update()
        {

        }
    }
}

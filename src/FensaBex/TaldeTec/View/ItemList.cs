using System;
using System.Collections.Generic;
using UnityEngine;

namespace FensaBex.TaldeTec.View
{
    /// <summary>
    /// Draw callback of ItemList.Refresh that also receives the extra values given to Refresh.
    /// </summary>
    public delegate void ItemListDraw<T>(T data, GameObject item, params object[] followData);

    /// <summary>
    /// A pooled list of items made from one template. Reset hides the items, then Refresh(i, ...)
    /// shows item i (cloning the template when the pool is shorter) and hands it to the draw
    /// callback with its data; items are reused by index on the next round.
    /// The template is the Template field, or else the first child at first use; it stays hidden and
    /// is not one of the items. Items are put under Content (this object when not set) and named
    /// after the template with their index ("Item0", "Item1", ...).
    /// Count, the indexer and GetItemList cover the items shown since the last Reset.
    /// </summary>
    public class ItemList : MonoBehaviour
    {
        public GameObject Template;
        public Transform Content;

        private readonly List<GameObject> _items = new List<GameObject>();
        private int _shown;

        /// <summary>
        /// Number of items shown since the last Reset.
        /// </summary>
        public int Count
        {
            get { return _shown; }
        }

        public GameObject this[int index]
        {
            get
            {
                if (index < 0 || index >= _shown)
                    throw new ArgumentOutOfRangeException("index", index, "ItemList '" + name + "' shows " + _shown + " items");
                return _items[index];
            }
        }

        /// <summary>
        /// The items shown since the last Reset, in index order.
        /// </summary>
        public List<GameObject> GetItemList()
        {
            return _items.GetRange(0, _shown);
        }

        /// <summary>
        /// Hides every item; they are reused by the next Refresh calls.
        /// </summary>
        public void Reset()
        {
            foreach (var go in _items)
            {
                if (go != null)
                    go.SetActive(false);
            }
            _shown = 0;
        }

        /// <summary>
        /// Hides every item and makes sure the pool holds at least count items.
        /// </summary>
        public void Reset(int count)
        {
            Reset();
            while (_items.Count < count)
            {
                var go = Create(_items.Count);
                go.SetActive(false);
            }
        }

        /// <summary>
        /// Destroys every item, so the next Refresh calls clone the template again.
        /// </summary>
        public void ResetDestroy()
        {
            foreach (var go in _items)
            {
                if (go != null)
                    Destroy(go);
            }
            _items.Clear();
            _shown = 0;
        }

        public GameObject Refresh<T>(int index, T data, Action<T, GameObject> draw, bool active = true)
        {
            var go = Show(index, active);
            if (draw != null)
                draw(data, go);
            return go;
        }

        /// <summary>
        /// Like Refresh, with followData handed on to the callback.
        /// </summary>
        public GameObject Refresh<T>(int index, T data, ItemListDraw<T> draw, bool active, params object[] followData)
        {
            var go = Show(index, active);
            if (draw != null)
                draw(data, go, followData);
            return go;
        }

        /// <summary>
        /// Like Refresh, with the index handed on to the callback.
        /// </summary>
        public GameObject RefreshData<T>(int index, T data, Action<int, T, GameObject> draw, bool active = true)
        {
            var go = Show(index, active);
            if (draw != null)
                draw(index, data, go);
            return go;
        }

        private GameObject Show(int index, bool active)
        {
            if (index < 0)
                throw new ArgumentOutOfRangeException("index", index, "ItemList index");
            while (_items.Count <= index)
            {
                var created = Create(_items.Count);
                created.SetActive(false);
            }
            var go = _items[index];
            go.SetActive(active);
            if (index >= _shown)
                _shown = index + 1;
            return go;
        }

        private GameObject Create(int index)
        {
            var template = GetTemplate();
            var parent = Content != null ? Content : transform;
            var go = Instantiate(template, parent, false);
            go.name = template.name + index;
            _items.Add(go);
            return go;
        }

        private GameObject GetTemplate()
        {
            if (Template == null)
            {
                var parent = Content != null ? Content : transform;
                if (parent.childCount == 0)
                    throw new InvalidOperationException("ItemList '" + name + "' has no Template and no child to use as one");
                Template = parent.GetChild(0).gameObject;
            }
            // The template stays in the hierarchy as a hidden object; its clones are shown one by one.
            if (Template.activeSelf)
                Template.SetActive(false);
            return Template;
        }
    }
}

/*
 * Keeps a name-keyed registry of GUI panels. It loads each panel through ResourceService, parents
 * it under the layer transform chosen by its BelongLayer, runs its Init, argument and Open steps,
 * and later closes, refreshes or destroys it. KernelLoaded must run before any open call, because
 * it sets Instance and fills the layer map. Separate helpers instantiate plain UI prefabs with a
 * per-name prefab cache. OpenBack records which panels under Normal are open so that CloseBack can
 * restore them, and logout destroys the panels marked for release.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TaldeTec;
using uFrame.IOC;
using UniRx;
using UnityEngine;
using uFrame.Kernel;
using Object = UnityEngine.Object;

namespace FensaBex.Common
{
    public class GuiManager : uFrameComponent
    {
        /// <summary>
        /// Injected, then resolved again from the kernel container in KernelLoaded.
        /// </summary>
        [Inject] public ResourceService ResourceService;

        /// <summary>
        /// 所属的UI层
        /// </summary>
        private readonly Dictionary<UILayer, Transform> _belongLayerTransforms =
            new Dictionary<UILayer, Transform>();

        /// <summary>
        /// 已经加载的GUI
        /// </summary>
        private readonly Dictionary<string, BaseGui> _loadedGui = new Dictionary<string, BaseGui>();

        /// <summary>
        /// 正在加载的GUI
        /// </summary>
        private readonly List<string> _loadingdGui = new List<string>();

        /// <summary>
        /// Holds a snapshot of the panels under Normal and their open state; each OpenBack call
        /// replaces it and CloseBack replays it.
        /// </summary>
        List<BackLoadedGui> _backLoadedGui = new List<BackLoadedGui>();

        /// <summary>
        /// 已加载的UIPrefab
        /// </summary>
        private readonly Dictionary<string, GameObject> _uiPrefabs = new Dictionary<string, GameObject>();


        public static GuiManager Instance { get; private set; }

        public override void KernelLoaded()
        {
            base.KernelLoaded();
            Instance = this;
            // Dictionary.Add throws on a repeated key, so KernelLoaded may run only once per
            // instance; a missing child leaves a null entry.
            _belongLayerTransforms.Add(UILayer.MainUI, transform.Find("Main"));
            _belongLayerTransforms.Add(UILayer.BasicUI, transform.Find("Normal"));
            _belongLayerTransforms.Add(UILayer.OverlayUI, transform.Find("Overlay"));
            _belongLayerTransforms.Add(UILayer.PanelUpper, transform.Find("PanelUpper"));
            ResourceService = uFrameKernel.Container.Resolve<ResourceService>();

            this.OnEvent<LogoutEvent>().Subscribe(OnLogout).DisposeWith(this);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            ReleaseAllGui();
        }

        /// <summary>
        /// The prefab name is the type name, so a type named Item loads and caches prefab Item; if
        /// the load fails, nothing is cached and default is returned. True places the copy as first
        /// sibling, drawn behind its siblings; false places it last.
        /// </summary>
        public async Task<T> CreateUIGameObject<T>(Transform parent, bool isFirstOrLastSibling = true)
        {
            T retItem;

            // 加载prefab (存在 prefab 缓存机制)
            var prefabName = typeof(T).Name;
            if (!_uiPrefabs.ContainsKey(prefabName))
            {
                var prefab = await ResourceService.LoadPrefabAsync(prefabName);
                // The key is checked again after the await, because another call for the same name
                // may have cached it in the meantime, and Add would throw on the duplicate.
                if (prefab != null && !_uiPrefabs.ContainsKey(prefabName))
                {
                    _uiPrefabs.Add(prefabName, prefab);
                }
            }

            if (_uiPrefabs.ContainsKey(prefabName))
            {
                var dialog = Instantiate(_uiPrefabs[prefabName]);
                dialog.transform.SetParent(parent, false);
                if (isFirstOrLastSibling)
                {
                    dialog.transform.SetAsFirstSibling();
                }
                else
                {
                    dialog.transform.SetAsLastSibling();
                }

                dialog.SetActive(true);
                // GetComponent<T> returns null when the prefab lacks a T; the copy still stays in
                // the hierarchy.
                retItem = dialog.GetComponent<T>();
            }
            else
            {
                retItem = default;
            }

            return retItem;
        }

        /// <summary>
        /// Unlike the generic overload, this caches whatever the load returns, null included, and
        /// does not activate the copy, so the copy keeps the prefab's active state.
        /// </summary>
        public async Task<GameObject> CreateUIGameObject(string prefabName, Transform parent,
            bool isFirstOrLastSibling = true)
        {
            if (!_uiPrefabs.ContainsKey(prefabName))
            {
                var loadPrefab = await ResourceService.LoadPrefabAsync(prefabName);
                if (!_uiPrefabs.ContainsKey(prefabName))
                {
                    _uiPrefabs.Add(prefabName, loadPrefab);
                }
            }

            var dialog = Instantiate(_uiPrefabs[prefabName]);
            dialog.transform.SetParent(parent, false);
            if (isFirstOrLastSibling)
            {
                dialog.transform.SetAsFirstSibling();
            }
            else
            {
                dialog.transform.SetAsLastSibling();
            }

            return dialog;
        }


        public async Task<BaseGui> OpenAsync(string guiName, params object[] args)
        {
            BaseGui retGui;
            // 避免重复加载
            if (_loadingdGui.Contains(guiName))
            {
                // A name already in the loading list means a load is under way, so this call
                // returns null rather than start a second one.
                retGui = null;
            }
            else
            {
                // The name stays in the loading list until the end of this branch, and is removed
                // even if the load throws.
                _loadingdGui.Add(guiName);
                try
                {

                // 如果存在已经加载的GUI则直接打开
                if (_loadedGui.ContainsKey(guiName))
                {
                    var loadedGui = _loadedGui[guiName];
                    // An already open panel is left alone: no arguments are applied and Open is
                    // not called again.
                    if (!loadedGui.IsOpened)
                    {
                        loadedGui.SetArgsStart(args);
                        loadedGui.SetArgs();
                        loadedGui.Open();
                    }
                }
                else
                {
                    // 1 加载gui prefab预制体 (asset bundle 中名字就为组件key名称)
                    var loadPrefab = await ResourceService.LoadGuiAsync(guiName);

                    // ReleaseGui removes the cache entry by gui.name, which is the GameObject
                    // name, so the instance name must equal the key.
                    loadPrefab.name = guiName;
                    var basegui = loadPrefab.GetComponent<BaseGui>();

                    // 2 缓存已加载的gui
                    _loadedGui[guiName] = basegui;

                    // 3 添加进当前组件上下文中,实例化后将按照GUI指定的UI层展示到prefab中相应的位置
                    loadPrefab.transform.SetParent(_belongLayerTransforms[basegui.BelongLayer], false);

                    // 4 初始化参数并调用生命周期
                    basegui.Init();
                    // Init runs only here, on first load; reopening a cached panel repeats just
                    // the argument and Open steps.
                    basegui.SetArgsStart(args);
                    basegui.SetArgs();
                    basegui.Open();
                }
                }
                finally
                {
                    if (_loadingdGui.Contains(guiName))
                    {
                        _loadingdGui.Remove(guiName);
                    }
                }

                // If the load threw, the exception leaves this method after the finally block and
                // this line is not reached.
                retGui = _loadedGui[guiName];
            }

            return retGui;
        }

        public async Task<T> OpenAsync<T>(params object[] args) where T : BaseGui
        {
            T retGui;
            var guiName = typeof(T).Name;
            var baseGui = await OpenAsync(guiName, args);
            // The cast keeps null as null and throws if the panel under T's name is not a T.
            retGui = (T)baseGui;
            return retGui;
        }

        /// <summary>
        /// 打开对应类型GUI
        /// </summary>
        /// <param name="args">打开参数</param>
        /// <typeparam name="T">要打开的GUI类型</typeparam>
        public void Open<T>(params object[] args) where T : BaseGui
        {
            // The task is not awaited, so the caller neither waits for the panel nor sees a load
            // exception.
            OpenAsync<T>(args);
        }

        public void OpenBack<T>(params object[] args) where T : BaseGui
        {
            // Example: with A open and B closed under Normal, the snapshot holds (A, true) and (B,
            // false). The panel opened next is included only if it already sits under Normal.
            _backLoadedGui = new List<BackLoadedGui>();

            Transform normalTransform = transform.Find("Normal");
            for (int i = 0; i < normalTransform.childCount; i++)
            {
                BaseGui basegui = normalTransform.GetChild(i).GetComponent<BaseGui>();
                if (basegui == null)
                {
                    continue;
                }

                _backLoadedGui.Add(new BackLoadedGui(basegui, basegui.IsOpened));
            }

            OpenAsync<T>(args);
        }

        public void CloseBack(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
            {
                return;
            }

            CloseBack(gui);
        }

        public void CloseBack(BaseGui gui)
        {
            if (gui.IsOpened)
            {
                gui.Close();
            }

            // Each recorded panel is reopened with Open alone, without new arguments, or is
            // closed, whatever its current state. The snapshot is not cleared, so a second
            // CloseBack replays it again.
            for (int i = 0; i < _backLoadedGui.Count; i++)
            {
                if (_backLoadedGui[i].isOpen)
                {
                    _backLoadedGui[i].basegui.Open();
                }
                else
                {
                    _backLoadedGui[i].basegui.Close();
                }
            }
        }

        public void Close(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
            {
                return;
            }

            Close(gui);
        }

        public void Close(BaseGui gui)
        {
            // Closing keeps the panel cached and in the hierarchy; only the release methods
            // destroy it.
            if (gui.IsOpened)
            {
                gui.Close();
            }
        }

        public void Refresh(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
            {
                return;
            }

            Refresh(gui);
        }

        public void Refresh(BaseGui gui)
        {
            if (gui.IsOpened)
            {
                gui.Refresh();
            }
        }

        public void RefreshOpenGui()
        {
            foreach (var loadGuiPair in _loadedGui)
            {
                var loaded = loadGuiPair.Value;
                // Refresh checks IsOpened again, so this filter only skips the extra call.
                if (loaded.IsOpened)
                {
                    Refresh(loaded);
                }
            }
        }

        public BaseGui GetGui(string guiName)
        {
            if (_loadedGui.ContainsKey(guiName))
            {
                return _loadedGui[guiName];
            }

            return null;
        }

        /// <summary>
        /// 释放当前打开GUI
        /// </summary>
        /// <param name="guiName">类型GUI</param>
        public void ReleaseGui(string guiName)
        {
            BaseGui gui = GetGui(guiName);
            if (gui == null)
            {
                return;
            }

            ReleaseGui(gui);
        }

        /// <summary>
        /// 释放当前打开GUI
        /// </summary>
        /// <param name="gui">当前打开GUI</param>
        public void ReleaseGui(BaseGui gui)
        {
            // Unlike ReleaseAllGui and logout, this does not call Close first; it cleans up, drops
            // the cache entry by name, then destroys the object.
            gui.Cleanup();
            _loadedGui.Remove(gui.name);
            Destroy(gui.gameObject);
        }

        public void ReleaseAllGui()
        {
            foreach (var guiItem in _loadedGui)
            {
                guiItem.Value.Close();
                guiItem.Value.Cleanup();
                Destroy(guiItem.Value.gameObject);
            }

            // The dictionary is cleared only after the loop, because removing entries while
            // enumerating it would throw.
            _loadedGui.Clear();
        }

        public IEnumerable<BaseGui> GetAllLoadedGui()
        {
            return _loadedGui.Values;
        }

        public List<BackLoadedGui> GetBackLoadedGui()
        {
            return _backLoadedGui;
        }

        private void OnLogout(LogoutEvent logoutEvent)
        {
            // Keys are collected here and removed after the loop, because the dictionary cannot
            // change while it is enumerated.
            var guiToDelete = new List<string>();
            foreach (var guiItem in _loadedGui)
            {
                var gui = guiItem.Value;
                if (gui.IsReleaseWhenLogout)
                {
                    guiToDelete.Add(guiItem.Key);
                    gui.Close();
                    gui.Cleanup();
                    Destroy(gui.gameObject);
                }
            }

            foreach (var s in guiToDelete)
            {
                _loadedGui.Remove(s);
            }

            // 清空消息总线
            MessageBrokerExtensions.ClearAllMessage(MessageBrokerExtensions.Singer);
        }
    }
}

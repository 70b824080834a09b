using System.Collections;
using System.Collections.Generic;
using Firefly.Core.Variant;
using UnityEngine;
using UnityEngine.UI;

namespace Firefly.Unity.UI
{
    /// <summary>
    /// Panels are made from prefabs under this engine's object, which is the UI root. Panels in the
    /// top list stay above those opened later.
    /// </summary>
    public class UIEngine : SingletonEngine<UIEngine>, IEngine
    {
        private const string popMessagePath = "ui/PopMessage";
        private List<PanelBase> topList = new List<PanelBase>();

        public Camera UICamera { get; set; }
        public bool InstantAction { get; set; }
        public bool ShouldDisable { get; set; }

        /// <summary>
        /// Makes the panel from prefab path, then creates and shows it.
        /// </summary>
        public T ShowPanel<T>(string path) where T : PanelBase
        {
            GameObject go = Open(path);
            T panel = go.GetComponent<T>();
            Debug.Log("Panel shown: " + panel.name);
            panel.Show();
            return panel;
        }

        /// <summary>
        /// Makes the panel from prefab ui/panelName for Lua, which drives it.
        /// </summary>
        public GameObject NewLuaPanel(string panelName)
        {
            return Open("ui/" + panelName);
        }

        private GameObject Open(string path)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>(path), transform);
            foreach (PanelBase top in topList)
            {
                top.transform.SetAsLastSibling();
            }
            return go;
        }

        public GameObject PopMsg(string msg, Color color)
        {
            GameObject go = Instantiate(Resources.Load<GameObject>(popMessagePath), transform);
            Text text = go.GetComponentInChildren<Text>();
            text.text = msg;
            text.color = color;
            return go;
        }

        public void DestroyPanel(PanelBase panel)
        {
            Debug.Log("Panel destroyed: " + panel.name);
            HidePanel(panel);
            topList.Remove(panel);
            Destroy(panel.gameObject);
        }

        /// <summary>
        /// False when the panel was not shown.
        /// </summary>
        public bool HidePanel(PanelBase panel)
        {
            if (!panel.gameObject.activeSelf)
            {
                return false;
            }
            panel.Hide();
            return true;
        }

        public void AddTopList(PanelBase panelBase)
        {
            topList.Add(panelBase);
            panelBase.transform.SetAsLastSibling();
        }

        public void RemoveTopList(PanelBase panelBase)
        {
            topList.Remove(panelBase);
        }

        /// <summary>
        /// Passes the event to each shown panel.
        /// </summary>
        public void OnRecvGameEvent(string key, VariantList args)
        {
            foreach (PanelBase panel in GetComponentsInChildren<PanelBase>())
            {
                panel.OnRecvGameEvent(key, args);
            }
        }

        protected override IEnumerator Startup()
        {
            yield break;
        }

        protected override IEnumerator Shutdown()
        {
            yield break;
        }
    }
}

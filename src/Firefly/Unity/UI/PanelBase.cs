using Firefly.Core.Variant;
using UnityEngine;

namespace Firefly.Unity.UI
{
    /// <summary>
    /// A panel is shown while its object is active. OnDestroy is also the engine's message, so it
    /// runs once when the panel's object goes.
    /// </summary>
    public abstract class PanelBase : MonoBehaviour
    {
        protected abstract void OnCreate();

        protected abstract void OnDestroy();

        protected abstract void OnShow();

        protected abstract void OnHide();

        public virtual void OnRecvGameEvent(string key, VariantList args)
        {
        }

        internal void Show()
        {
            OnCreate();
            OnShow();
        }

        internal void Hide()
        {
            OnHide();
            gameObject.SetActive(false);
        }
    }
}

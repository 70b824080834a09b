using System;
using System.Collections;

namespace Firefly.Unity.Stage
{
    public abstract class StageBase
    {
        public abstract IEnumerator OnLoad();

        public abstract IEnumerator OnUnload();

        public abstract void OnLoop();
    }

    public class StageEngine : SingletonEngine<StageEngine>, IEngine
    {
        private StageBase current;
        private bool loaded = false;

        /// <summary>
        /// Makes the stage class of that name, e.g. "LoginStage", unloads the current stage, then
        /// loads the new one. Its OnLoop runs every frame once it has loaded.
        /// </summary>
        public void ChangeStage(string stageName)
        {
            StageBase next = (StageBase)Activator.CreateInstance(Type.GetType(stageName));
            StartCoroutine(Change(next));
        }

        private IEnumerator Change(StageBase next)
        {
            if (current != null)
            {
                loaded = false;
                yield return StartCoroutine(current.OnUnload());
            }
            current = next;
            yield return StartCoroutine(next.OnLoad());
            loaded = true;
        }

        private void Update()
        {
            if (loaded)
            {
                current.OnLoop();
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

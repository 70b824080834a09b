/*
 * Starts the four engines in a fixed order at Start, waiting for each one's LoadFinsh before
 * setting it running and moving to the next. Enter is raised only after all four run, and Exit is
 * raised on application quit.
 */
using System.Collections;
using Firefly.Unity.Asset;
using Firefly.Unity.Stage;
using Firefly.Unity.UI;

namespace Firefly.Unity
{
    public class GameClient : SingletonBehaviour<GameClient>
    {
        public delegate void GameClientEvent();

        public event GameClientEvent Enter;
        public event GameClientEvent Exit;

        /// <summary>
        /// Starts the engines, sets each running once it has loaded, then raises Enter.
        /// </summary>
        private IEnumerator Start()
        {
            IEngine[] engines = { AssetEngine.Instance, UIEngine.Instance, TimerEngine.Instance, StageEngine.Instance };
            foreach (IEngine engine in engines)
            {
                // LoadFinsh turns true only after that engine's own Startup coroutine has ended.
                while (!engine.LoadFinsh)
                {
                    yield return null;
                }
                engine.Running = true;
            }
            if (Enter != null)
            {
                Enter();
            }
        }

        private void OnApplicationQuit()
        {
            if (Exit != null)
            {
                Exit();
            }
        }
    }
}

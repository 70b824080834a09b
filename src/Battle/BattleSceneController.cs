/*
 * On Awake, builds and initializes a BattleManager, then loads the plan1 prefab from Resources
 * under Scene/ and sizes it to the battle map.
 */
using UnityEngine;

namespace Battle
{
    public class BattleSceneController : MonoBehaviour
    {
        private BattleManager battleManager;
        private const string resourcesPath = "Scene/";

        public void Awake()
        {
            battleManager = new BattleManager();
            // Init must run first, so that mapWidth and mapHeight are set before InitVisual reads
            // them.
            battleManager.Init();

            InitVisual();
        }

        private void InitVisual()
        {
            //plan
            string planName = "plan1";
            GameObject planObject = Object.Instantiate(Resources.Load<GameObject>(resourcesPath + planName), transform);
            var planCtrl = planObject.GetComponent<PlanControl>();
            planCtrl.InitSize(battleManager.mapWidth, battleManager.mapHeight);
        }
    }
}

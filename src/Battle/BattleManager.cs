/*
 * Holds the battle state. Init builds the agent, trigger and effect managers, then lays out an 81
 * by 36 map.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 战斗管理者
    /// </summary>
    public class BattleManager
    {
        public int mapWidth;
        public int mapHeight;

        public AgentManager AgentManager;
        public TriggerManager TriggerManager;
        public EffectManager EffectManager;

        public void Init()
        {
            AgentManager = new AgentManager(this);
            // TriggerManager must exist before CreateMap runs, because creating the map fires a
            // trigger through it.
            TriggerManager = new TriggerManager();
            TriggerManager.Setup(this);
            EffectManager = new EffectManager(this);
            CreateMap(81, 36);
        }

        private void CreateMap(int width, int height)
        {
            this.mapWidth = width;
            this.mapHeight = height;
            // The map is created as an effect, so it is announced as a CreateMap trigger.
            EffectManager.CreateMap(width, height);
        }
    }
}

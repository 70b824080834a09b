/*
 * Creates battle agents and keys each one by an integer id from a counter, so other battle code
 * can look agents up by that id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// 实例管理器负责管理所有游戏场内所有角色
    /// </summary>
    public class AgentManager
    {
        private BattleManager BattleManager;
        /// <summary>
        /// Kept sorted by global id, which CreateAgent hands out starting at 1.
        /// </summary>
        private SortedList<int, BattleAgent> agentList = new SortedList<int, BattleAgent>();
        private int GlobalID = 0;

        public AgentManager(BattleManager battleManager)
        {
            this.BattleManager = battleManager;
        }

        public BattleAgent GetAgent(int gid)
        {
            BattleAgent agent = null;
            // TryGetValue leaves agent null for a missing id, so callers get null for an unknown
            // id.
            if (agentList.TryGetValue(gid, out agent))
            {
            }
            return agent;
        }

        public void CreateAgent(Vector2 pos, Vector2 rot)
        {
            BattleAgent agent = new BattleAgent();
            agent.AgentManager = this;
            // Pre-increment makes the first id 1, so 0 is never the id of a created agent.
            agentList.Add(++GlobalID, agent);
        }
    }

    public class BattleAgent
    {
        public AgentManager AgentManager;
        public int Forces;
    }
}

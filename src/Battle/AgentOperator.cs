/*
 * Extension methods on BattleAgent that classify an agent and test whether two agents share a
 * side. An id is resolved through the agent's AgentManager. The four kind checks return false for
 * every agent.
 */
namespace Battle
{
    public static class AgentOperator
    {
        /// <summary>
        /// 是否是玩家
        /// </summary>
        public static bool IsPlayerAgent(this BattleAgent agent)
        {
            return false;
        }

        /// <summary>
        /// 是否是怪物
        /// </summary>
        public static bool IsMonsterAgent(this BattleAgent agent)
        {
            return false;
        }

        /// <summary>
        /// 是否是装备
        /// </summary>
        public static bool IsEquipAgent(this BattleAgent agent)
        {
            return false;
        }

        /// <summary>
        /// 是否是子弹
        /// </summary>
        public static bool IsProjectileAgent(this BattleAgent agent)
        {
            return false;
        }

        /// <summary>
        /// A Forces value of -1 matches nothing, not even another -1. Other values match only when
        /// equal, so 2 and 2 give true and 2 and 3 give false.
        /// </summary>
        public static bool CheckForces(this BattleAgent agent, BattleAgent other)
        {
            var fa = agent.Forces;
            var fb = other.Forces;
            if (fa == -1 || fb == -1)
                return false;
            return fa == fb;
        }
        public static bool CheckForces(this BattleAgent agent, int gid)
        {
            // An id with no agent counts as the same side, so the result is true.
            var fv = agent.AgentManager.GetAgent(gid);
            if (fv == null)
                return true;
            return CheckForces(agent, fv);
        }
    }
}

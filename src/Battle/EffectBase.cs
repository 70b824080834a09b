/*
 * Base effect that holds source and target agent ids and a list of tags. The agents are resolved
 * from the ids on demand through BattleManager's AgentManager and then cached. Subclasses override
 * OnEffect to act.
 */
using System.Collections.Generic;

namespace Battle
{
    public class EffectBase
    {
        public int from;
        public int to;
        private BattleAgent _fromAgent;
        private BattleAgent _toAgent;

        public BattleAgent fromAgent
        {
            get
            {
                // The agent is looked up on first read, so BattleManager must be set before then.
                // A null result is not cached, so an unknown id is looked up again on every read.
                if (_fromAgent == null)
                {
                    _fromAgent = this.BattleManager.AgentManager.GetAgent(from);
                }
                return _fromAgent;
            }
        }

        public BattleAgent toAgent
        {
            get
            {
                if (_toAgent == null)
                {
                    _toAgent = this.BattleManager.AgentManager.GetAgent(to);
                }
                return _toAgent;
            }
            // Setting toAgent leaves the id in to unchanged, so filters that compare to still see
            // the old id.
            set
            {
                _toAgent = value;
            }
        }

        public BattleManager BattleManager;
        public List<object> tagList = new List<object>();

        public virtual void OnEffect() { }
        
        /// <summary>
        /// 包含类型
        /// </summary>
        public bool ContainTag<T>()
        {
            for (int i = 0; i < tagList.Count; i++)
            {
                // This is an is test, so a tag that derives from or implements T also matches, and
                // a null tag never matches.
                if (tagList[i] is T)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 包含值
        /// </summary>
        public bool ContainTag(object tag)
        {
            // Tags are compared with Equals, so an equal boxed value matches.
            for (int i = 0; i < tagList.Count; i++)
            {
                if (Equals(tagList[i], tag))
                    return true;
            }
            return false;
        }

        public void AddTag(object tag)
        {
            // Duplicate tags are allowed, because nothing checks for them before adding.
            tagList.Add(tag);
        }
    }
}

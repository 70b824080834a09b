/*
 * Equality comparer for TriggerType dictionary keys. It compares values directly and hashes by
 * casting to int.
 */
using System.Collections;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// 观察者类型比较器
    /// </summary>
    public class TriggerTypeCompare : IEqualityComparer<TriggerType>
    {
        public bool Equals(TriggerType x, TriggerType y)
        {
            return x == y;
        }

        public int GetHashCode(TriggerType obj)
        {
            // 目前只有int类型或一下的enum才能使用此哈希处理方案
            return (int)obj;
        }
    }
}

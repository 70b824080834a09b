/*
 * Runs an observer scheme keyed by TriggerType. RegisterTrigger files a callback with a tag and an
 * optional filter list under a type. CallTrigger hands its argument to each callback of that type
 * whose filters all accept it. UnRegisterTrigger removes entries by tag and delegate. Static
 * factories build filters that test an EffectBase's from and to ids. The class also maps the value
 * names of TriggerType and FilterType to their values, so table strings can be turned into enum
 * numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// 触发管理器
    /// </summary>
    public class TriggerManager
    {
        /// <summary>
        /// TriggerTypeCompare hashes enum keys by their int value.
        /// </summary>
        private Dictionary<TriggerType, List<sortCallback>> dicCallback = new Dictionary<TriggerType, List<sortCallback>>(new TriggerTypeCompare());
        public delegate void DataCallback(object param);

        private BattleManager BattleManager;

        /// <summary>
        /// Holds one registration. Its tag is used only to match entries when unregistering.
        /// </summary>
        public class sortCallback
        {
            /// <summary>
            /// 回调关联的参数
            /// </summary>
            public object tag;
            /// <summary>
            /// 回调
            /// </summary>
            public DataCallback cb;
            /// <summary>
            /// 过滤器
            /// </summary>
            public List<FilterDelegate> filter;
        }

        /// <summary>
        /// 过滤器
        /// </summary>
        public delegate bool FilterDelegate(object param);

        /// <summary>
        /// 类型到枚举的定义
        /// </summary>
        private Dictionary<Type, Dictionary<string, object>> triggerTypeString = new Dictionary<Type, Dictionary<string, object>>();

        /// <summary>
        /// 触发器排序工具
        /// </summary>
        public class TagComparer : IComparer<sortCallback>
        {
            int IComparer<sortCallback>.Compare(sortCallback x, sortCallback y)
            {
                int tx = 0;
                int ty = 0;

                // Both values stay 0, so this comparer reports every pair as equal.
                return tx - ty;
            }
        }

        TagComparer tagComparer = new TagComparer();

        //静态的过滤器
        public static FilterDelegate CreateFilterNull(TriggerType type, int gid)
        {
            FilterDelegate filter = (obj) =>
            {
                // Accepts every argument, including null and objects that are not effects.
                return true;
            };
            return filter;
        }
        /// <summary>
        /// from非同阵营，to=gid的过滤器
        /// </summary>
        public static FilterDelegate CreateFilterFromEnemy(TriggerType type, int gid)
        {
            FilterDelegate filter = (object obj) =>
            {
                EffectBase eff = obj as EffectBase;
                if (eff == null) return false;
                // Passes only when the source agent exists, is on a different side from gid, and
                // the effect targets gid. If gid has no agent, CheckForces returns true, so the
                // filter rejects.
                if (eff.fromAgent != null && !eff.fromAgent.CheckForces(gid) && eff.to == gid)
                {
                    return true;
                }
                return false;
            };
            return filter;
        }

        //动态的过滤器
        /// <summary>
        /// 将效果目标设定为gid的过滤器
        /// </summary>
        public static FilterDelegate CreateFilterToGlobalID(TriggerType type, int gid)
        {
            FilterDelegate filter = (object obj) =>
            {
                EffectBase eff = obj as EffectBase;
                if (eff == null) return false;
                // Arguments that are not an EffectBase are rejected before the id is compared.
                return eff.to == gid;
            };
            return filter;
        }

        /// <summary>
        /// 将效果发送者设定为gid的过滤器
        /// </summary>
        public static FilterDelegate CreateFilterFromGlobalID(TriggerType type, int gid)
        {
            FilterDelegate filter = (object obj) =>
            {
                EffectBase eff = obj as EffectBase;
                if (eff == null) return false;
                return eff.from == gid;
            };
            return filter;
        }

        public TriggerManager()
        {
            InitEnum(typeof(TriggerType));
            InitEnum(typeof(FilterType));
        }

        /// <summary>
        /// 将enum配置表的内容初始化
        /// </summary>
        private void InitEnum(Type enumtype)
        {
            Dictionary<string, object> dic = new Dictionary<string, object>();
            foreach (var i in Enum.GetValues(enumtype))
            {
                // Names from ToString become the keys, so GetEnumType needs an exact,
                // case-sensitive name.
                dic[i.ToString()] = i;
            }

            triggerTypeString[enumtype] = dic;
        }

        /// <summary>
        /// 将配置表的string转换成enum
        /// </summary>
        public int GetEnumType(Type enumtype, string sz)
        {
            Dictionary<string, object> dic;
            object obj;
            if (triggerTypeString.TryGetValue(enumtype, out dic) && dic.TryGetValue(sz, out obj))
            {
                // The unbox to int works only for enums backed by int. An unknown name, or an enum
                // that InitEnum never loaded, gives -1.
                return (int)obj;
            }
            return -1;
        }

        public void Setup(BattleManager manager)
        {
            this.BattleManager = manager;
        }

        /// <summary>
        /// 注册观察者
        /// </summary>
        public void RegisterTrigger(TriggerType type, DataCallback cb, object tag, List<FilterDelegate> filter = null)
        {
            List<sortCallback> list;
            // A list is created the first time a type is registered. It is kept even after it
            // becomes empty.
            if (!dicCallback.TryGetValue(type, out list))
            {
                list = new List<sortCallback>();
                dicCallback[type] = list;
            }

            var callback = new sortCallback();
            callback.tag = tag;
            // Entries run in registration order. Registering the same callback and tag twice makes
            // it run twice.
            list.Add(callback);
            callback.cb = cb;
            callback.filter = filter;
        }

        /// <summary>
        /// 反注册观察者
        /// type tag,必须跟注册完全一致
        /// </summary>
        public void UnRegisterTrigger(TriggerType type, DataCallback cb, object tag)
        {
            List<sortCallback> list;
            if (dicCallback.TryGetValue(type, out list))
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var cb2 = list[i];
                    // Tags are compared by reference with object ==, so a separately boxed equal
                    // value does not match. Every matching entry is removed, and i-- stops the
                    // loop from skipping the element that shifts into slot i.
                    if (cb2.tag == tag && cb2.cb == cb)
                    {
                        list.RemoveAt(i);
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// 执行一个触发
        /// </summary>
        public void CallTrigger(TriggerType type, object tag)
        {
            List<sortCallback> list;
            if (!dicCallback.TryGetValue(type, out list))
            {
                // A type with no registrations is a no-op.
                return;
            }

            // Callbacks must not register or unregister under the same type during this loop,
            // because changing a List inside foreach throws InvalidOperationException.
            foreach (var v in list)
            {
                var list2 = v.filter;
                // A null or empty filter list lets the callback run. Filters run in order, and the
                // first rejection skips the rest.
                if (list2 != null)
                {
                    bool isDis = false;
                    for (int i = 0; i < list2.Count; i++)
                    {
                        //不满足过滤器
                        if (!list2[i].Invoke(tag))
                        {
                            isDis = true;
                            break;
                        }
                    }
                    if (isDis)
                        continue;
                }
                v.cb(tag);
            }
        }
    }
}

/*
 * Builds effects bound to the battle and runs them. CreateMap makes a MapCreateEffect and fires
 * it.
 */
namespace Battle
{
    /// <summary>
    /// 效果管理器，管理所有的效果
    /// </summary>
    public class EffectManager
    {
        private BattleManager BattleManager;

        public EffectManager(BattleManager battleManager)
        {
            this.BattleManager = battleManager;
        }

        public void CreateMap(int width, int height)
        {
            MapCreateEffect mapCreateEffect = new MapCreateEffect(width, height);
            // BattleManager must be set before OnEffect, because OnEffect reaches the
            // TriggerManager through it.
            mapCreateEffect.BattleManager = this.BattleManager;
            mapCreateEffect.OnEffect();
        }
    }

    public class MapCreateEffect : EffectBase
    {
        private int width;
        private int height;
        public MapCreateEffect(int _width, int _height)
        {
            this.width = _width;
            this.height = _height;
        }

        public override void OnEffect()
        {
            // The effect passes itself as the trigger argument, so filters and callbacks receive
            // the effect.
            this.BattleManager.TriggerManager.CallTrigger(TriggerType.TriggerType_CreateMap, this);
        }
    }
}

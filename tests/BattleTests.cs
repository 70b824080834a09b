/*
 * Tests for the battle code. They cover the terrain plan the battle scene builds and the ground
 * raycast over it, the trigger raised when a map is created, and how trigger filters choose which
 * callbacks run for a given parameter. They also cover the side checks between agents and the tag
 * and agent lookups of an effect. Each test builds its own BattleManager, mostly through Battle,
 * which creates one agent per force value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Battle;
using Firefly.Unity.Utility;
using UnityEngine;
using Xunit;

public class BattleTests
{
    [Fact]
    public void BattleSceneLaysThePlanOnTheTerrainLayer()
    {
        var scene = new GameObject("battle").AddComponent<BattleSceneController>();
        // battleManager is a non-public instance field, so the test reads it by reflection.
        var manager = (BattleManager)typeof(BattleSceneController).GetField("battleManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(scene);
        Assert.Equal((81, 36), (manager.mapWidth, manager.mapHeight));
        Transform plan = scene.transform.GetChild(0);
        // 12 * 27 = 324 plan tiles, so child 323 below is the last tile.
        Assert.Equal(12 * 27, plan.childCount);
        Assert.All(Enumerable.Range(0, plan.childCount), i => Assert.Equal(9, plan.GetChild(i).gameObject.layer));
        Assert.Equal((33f, -3f, 78f, 3f), (plan.GetChild(323).position.x, plan.GetChild(323).position.y, plan.GetChild(323).position.z, plan.GetChild(323).localScale.x));
        Vector3 ground;
        Assert.True(UnityUtil.RayCastTerrain(new Vector3(0, 10, 0), UnityUtil.TerrainLayerMask, out ground));
        // The ray cast straight down from above the origin must stop on a plan tile at height
        // -1.5.
        Assert.Equal(-1.5f, ground.y);
    }

    [Fact]
    public void CreatingTheMapRaisesTheCreateMapTrigger()
    {
        var manager = new BattleManager();
        manager.Init();
        object raised = null;
        // The callback keeps the parameter it is given, so the test can check that CreateMap
        // passed a MapCreateEffect.
        manager.TriggerManager.RegisterTrigger(TriggerType.TriggerType_CreateMap, p => raised = p, null);
        // CreateMap is non-public. Width 10 and height 20 must end up in mapWidth and mapHeight.
        typeof(BattleManager).GetMethod("CreateMap", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(manager, new object[] { 10, 20 });
        Assert.IsType<MapCreateEffect>(raised);
        Assert.Equal((10, 20), (manager.mapWidth, manager.mapHeight));
    }

    /// <summary>
    /// Agent i + 1 gets forces[i]; the tests assume agents are numbered from 1 in the order they
    /// are created.
    /// </summary>
    static BattleManager Battle(params int[] forces)
    {
        var manager = new BattleManager();
        manager.Init();
        for (int i = 0; i < forces.Length; i++)
        {
            manager.AgentManager.CreateAgent(new Vector2(), new Vector2());
            manager.AgentManager.GetAgent(i + 1).Forces = forces[i];
        }
        return manager;
    }

    [Fact]
    public void TriggersRunTheCallbacksTheirFiltersLetThrough()
    {
        BattleManager manager = Battle(1, 2);
        TriggerManager triggers = manager.TriggerManager;
        TriggerType t = TriggerType.TriggerType_CreateMap;
        var got = new List<string>();
        triggers.RegisterTrigger(t, p => got.Add("null"), null, new List<TriggerManager.FilterDelegate> { TriggerManager.CreateFilterNull(t, 0) });
        triggers.RegisterTrigger(t, p => got.Add("enemy"), null, new List<TriggerManager.FilterDelegate> { TriggerManager.CreateFilterFromEnemy(t, 2) });
        triggers.RegisterTrigger(t, p => got.Add("to"), null, new List<TriggerManager.FilterDelegate> { TriggerManager.CreateFilterToGlobalID(t, 2) });
        triggers.RegisterTrigger(t, p => got.Add("from"), null, new List<TriggerManager.FilterDelegate> { TriggerManager.CreateFilterFromGlobalID(t, 1) });
        TriggerManager.DataCallback all = p => got.Add("all");
        object tag = new object();
        triggers.RegisterTrigger(t, all, tag);

        // With from agent 1 (forces 1) and to agent 2 (forces 2), every filter lets its callback
        // through.
        triggers.CallTrigger(t, new EffectBase { BattleManager = manager, from = 1, to = 2 });
        Assert.Equal(new[] { "null", "enemy", "to", "from", "all" }, got);
        got.Clear();
        // With from = 2, the from-global-ID-1 filter and the from-enemy filter both block, so only
        // the null, to and unfiltered callbacks run.
        triggers.CallTrigger(t, new EffectBase { BattleManager = manager, from = 2, to = 2 });
        Assert.Equal(new[] { "null", "to", "all" }, got);
        got.Clear();
        // A parameter that is not an effect passes only the null filter and the unfiltered
        // callback.
        triggers.CallTrigger(t, "not an effect");
        Assert.Equal(new[] { "null", "all" }, got);

        // Unregistering needs the same callback and tag it was registered with.
        triggers.UnRegisterTrigger(t, all, tag);
        got.Clear();
        triggers.CallTrigger(t, "not an effect");
        Assert.Equal(new[] { "null" }, got);
        // GetEnumType gives the member's value in the given enum type, and -1 when the name is not
        // a member of that type.
        Assert.Equal((2, 0, -1), (triggers.GetEnumType(typeof(FilterType), "FilterType_ToGlobalID"),
            triggers.GetEnumType(typeof(TriggerType), "TriggerType_CreateMap"), triggers.GetEnumType(typeof(FilterType), "TriggerType_CreateMap")));
    }

    [Fact]
    public void EffectsFindTheirTagsAndAgentsTheirSides()
    {
        BattleManager manager = Battle(1, 1, -1);
        AgentManager agents = manager.AgentManager;
        BattleAgent a1 = agents.GetAgent(1), a2 = agents.GetAgent(2), a3 = agents.GetAgent(3);
        Assert.Same(agents, a1.AgentManager);
        Assert.Null(agents.GetAgent(4));
        Assert.True(a1.CheckForces(a2));
        // Two agents with forces -1 do not count as the same side, even an agent compared with
        // itself.
        Assert.False(a1.CheckForces(a3) || a3.CheckForces(a3));
        Assert.True(a1.CheckForces(2) && a1.CheckForces(99));
        Assert.False(a1.CheckForces(3));

        var effect = new EffectBase { BattleManager = manager, from = 1, to = 4 };
        Assert.Same(a1, effect.fromAgent);
        // Agent 4 does not exist yet, so toAgent is null. Once it is created, the same effect
        // returns it, so the agent is looked up on each access.
        Assert.Null(effect.toAgent);
        agents.CreateAgent(new Vector2(), new Vector2());
        Assert.Same(agents.GetAgent(4), effect.toAgent);

        effect.AddTag(5);
        effect.AddTag("fire");
        Assert.True(effect.ContainTag<string>() && effect.ContainTag<int>());
        Assert.False(effect.ContainTag<double>());
        // new string makes a separate instance, so ContainTag must compare tags by equality rather
        // than by reference.
        Assert.True(effect.ContainTag(5) && effect.ContainTag(new string("fire".ToCharArray())));
        Assert.False(effect.ContainTag(6));
    }
}

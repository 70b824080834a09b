/*
 * Tests that Lua scripts can reach the UI engine, the UnityUtil helpers and extension methods, the
 * GameObject API and the pop-up message callback. Each script returns its observations as one
 * multi-value result, which C# compares against expected lists; integers arrive as long and
 * numbers as double. Some checks, such as destroyed objects and delayed destroys, need Simulation
 * to advance frames first.
 */
using Firefly.Core.Variant;
using Firefly.Unity;
using Firefly.Unity.UI;
using Firefly.Unity.Utility;
using UnityEngine;
using Xunit;

public class LuaWrapTests
{
    public LuaWrapTests()
    {
        TestGame.Ensure();
    }

    /// <summary>
    /// A panel added from Lua; it records the last game event as key plus argument count.
    /// </summary>
    public class EventPanel : PanelBase
    {
        public static string received;

        protected override void OnCreate()
        {
        }

        protected override void OnDestroy()
        {
        }

        protected override void OnShow()
        {
        }

        protected override void OnHide()
        {
        }

        public override void OnRecvGameEvent(string key, VariantList args)
        {
            received = key + args.Count;
        }
    }

    /// <summary>
    /// Ping is private and is reached only through SendMessage. Each call appends "name:value ".
    /// </summary>
    public class Receiver : MonoBehaviour
    {
        public static string log = "";

        void Ping(object value)
        {
            log += name + ":" + value + " ";
        }
    }

    [Fact]
    public void LuaUsesEveryUIEngineMember()
    {
        // Panel a is put on the top list, so it must be the last sibling even after c is created.
        // Once it is removed, the new panel d is last. HidePanel gives true the first time and
        // false once the panel is already hidden. b is returned so its destruction can be checked.
        object[] r = TestGame.Lua(@"
            local ui = CS.Firefly.Unity.UI.UIEngine.Instance
            ui:Awake()
            local a, b = ui:NewLuaPanel('LoginPanel'), ui:NewLuaPanel('LoginPanel')
            local pa = a:GetComponent('LoginPanel')
            ui:AddTopList(pa)
            local c = ui:NewLuaPanel('LoginPanel')
            c:AddComponent(typeof(CS.LuaWrapTests.EventPanel))
            local top = a.transform:GetSiblingIndex() == ui.transform.childCount - 1
            ui:RemoveTopList(pa)
            local d = ui:NewLuaPanel('LoginPanel')
            local opened = d.transform:GetSiblingIndex() == ui.transform.childCount - 1
            local list = CS.Firefly.Core.Variant.VariantList()
            list:Add(1)
            ui:OnRecvGameEvent('evt', list)
            local pop = ui:PopMsg('hello', CS.UnityEngine.Color(1, 0, 0, 1))
            local hid, again = ui:HidePanel(pa), ui:HidePanel(pa)
            ui:DestroyPanel(b:GetComponent('LoginPanel'))
            ui.UICamera = CS.UnityEngine.GameObject('camera'):AddComponent(typeof(CS.UnityEngine.Camera))
            return top, opened, hid, again, a.activeSelf,
                pop:GetComponent('Text').text, pop:GetComponent('Text').color.r, ui.UICamera.name, ui.InstantAction, ui.ShouldDisable, b");
        // Only the first ten results are compared here; the eleventh is panel b, checked after a
        // frame.
        Assert.Equal(new object[] { true, true, true, false, false, "hello", 1.0, "camera", false, false }, r[..10]);
        Assert.Equal("evt1", EventPanel.received);
        Simulation.Frame();
        // Casting to GameObject uses Unity's == operator, which reports an object destroyed by the
        // past frame as null.
        Assert.True((GameObject)r[10] == null);
    }

    [Fact]
    public void LuaUsesEveryUnityUtilMemberAndTheExtensionCalls()
    {
        bool exited = false;
        // QuitGame at the end of the script must raise this event.
        GameClient.Instance.Exit += () => exited = true;
        // A Unity primitive cube is one unit, so hits on its top face at x = 100 have y 0.5. The
        // parabola from x 97 with height 0 hits its side at 99.5. The script temporarily sets the
        // masks to 1 << 8 and 1 << 4, so their sum is 256 + 16 = 272, then sets them to 1 << 9 and
        // 1. deep sits at local x 1 under a parent scaled by 2, so its world x must be 2 after
        // SetRectParent.
        object[] r = TestGame.Lua(@"
            local U, GO, V = CS.Firefly.Unity.Utility.UnityUtil, CS.UnityEngine.GameObject, CS.UnityEngine.Vector3
            local root, mid, deep = GO('util_root'), GO('mid'), GO('deep')
            mid.transform:SetParent(root.transform)
            deep.transform:SetParent(mid.transform)
            deep:AddComponent(typeof(CS.UnityEngine.UI.Image))
            U.SetImage(root, 'mid/deep', 'ui/Texture/Item_Icon_1/Item_Icon_Lv1')
            local r = { U.CheckIsChild(root, deep), U.CheckIsChild(deep, root), U.findChild(root, 'deep') == deep,
                U.GetComponent(root, 'mid/deep', 'Image').sprite == U.GetSprite('ui/Texture/Item_Icon_1/Item_Icon_Lv1'),
                math.abs(U.GetColor(255, 0, 51).b - 0.2) < 1e-6 }
            local cube = GO.CreatePrimitive(CS.UnityEngine.PrimitiveType.Cube)
            cube.layer = 9
            cube.transform.position = V(100, 0, 0)
            local hit, p = U.RayCastTerrain(V(100, 10, 0), U.TerrainLayerMask)
            local rayHit, q = U.RayCastTerrain(CS.UnityEngine.Ray(V(100, 10, 0), V.down), U.TerrainLayerMask)
            local wrong = U.RayCastTerrain(V(100, 10, 0), U.SceneObjectLayerMask)
            local away, z = U.RayCastTerrain(V(110, 10, 0), U.TerrainLayerMask)
            local seg, s = U.RayCastBySegment(V(100, 10, 0), V(100, -10, 0))
            local flat, f = U.RayCastByParabola(V(97, 0, 0), V(103, 0, 0), 0)
            local arc = U.RayCastByParabola(V(97, 0, 0), V(103, 0, 0), 5)
            for _, v in ipairs({ hit, p.y, rayHit, q.y, wrong, away, z.y, seg, s.y, flat, f.x, arc }) do r[#r + 1] = v end
            U.TerrainLayerMask = 1 << 8
            U.SceneObjectLayerMask = 1 << 4
            r[#r + 1] = U.TerrainLayerMask + U.SceneObjectLayerMask
            U.TerrainLayerMask, U.SceneObjectLayerMask = 1 << 9, 1
            U.ObjectDestroy(cube, 0.1)
            mid:HideGameObject()
            local shown = mid.activeSelf
            mid:ShowGameObject()
            shown = shown or mid.activeSelf
            deep:ShowGameObject(false)
            r[#r + 1] = shown and not deep.activeSelf
            root:SetVisible(true, 'UI')
            r[#r + 1] = deep.layer
            root:SetLayer(4)
            deep:SetLayer(0, 'Water')
            r[#r + 1] = mid.layer + deep.layer
            root:SetLayer('Water', 'TransparentFX')
            r[#r + 1] = root.layer + mid.layer + deep.layer
            root:SetLayer('TransparentFX')
            r[#r + 1] = root.layer + mid.layer + deep.layer
            local anim = root:AddComponent(typeof(CS.UnityEngine.Animation))
            root:PlayAnimation()
            r[#r + 1] = anim.isPlaying
            root:ResetAnimation()
            r[#r + 1] = anim.isPlaying
            local ui = GO('ui_parent')
            ui.transform.localScale = V(2, 2, 2)
            deep.transform.localPosition = V(1, 0, 0)
            deep:SetRectParent(ui)
            r[#r + 1] = deep.transform.position.x
            U.QuitGame()
            return table.unpack(r)");
        Assert.Equal(new object[] { true, false, true, true, true, true, 0.5, true, 0.5, false, false, 0.0, true, 0.5, true, 99.5, false, 272L, true, 5L, 4L, 2L, 0L, true, false, 2.0 }, r);
        Assert.True(exited);
        // The cube was destroyed with a 0.1 s delay, so it is gone only after this much simulated
        // time.
        Simulation.Run(0.1f);
        Assert.Null(GameObject.Find("Cube"));
    }

    [Fact]
    public void LuaUsesEveryGameObjectMember()
    {
        Receiver.log = "";
        object[] r = null;
        // GO() gets Unity's default name. The parent has two components, its Transform and a
        // Receiver. Once the child is inactive, lookups find it only when the include-inactive
        // flag is passed. Setting an undefined tag must fail, so pcall gives false.
        string log = TestGame.Capture(() => r = TestGame.Lua(@"
            local GO, T, R = CS.UnityEngine.GameObject, CS.UnityEngine, CS.LuaWrapTests.Receiver
            local empty, parent = GO(), GO('go_parent')
            local child = GO('go_child', typeof(T.BoxCollider), typeof(R))
            child.transform:SetParent(parent.transform)
            parent:AddComponent(typeof(R))
            local r = { empty.name, child:GetComponent(typeof(T.BoxCollider)) == child:GetComponent('BoxCollider'),
                parent:GetComponentInChildren(typeof(T.BoxCollider)) == child:GetComponent('BoxCollider'),
                child:GetComponentInParent(typeof(R)) == child:GetComponent('Receiver'),
                parent:GetComponents(typeof(T.Component)).Length, parent:GetComponentsInChildren(typeof(R)).Length,
                child:GetComponentsInParent(typeof(R)).Length }
            child:SetActive(false)
            for _, v in ipairs({ parent:GetComponentInChildren(typeof(T.BoxCollider)) == nil,
                parent:GetComponentInChildren(typeof(T.BoxCollider), true) ~= nil,
                parent:GetComponentsInChildren(typeof(R)).Length, parent:GetComponentsInChildren(typeof(R), true).Length,
                child:GetComponentsInParent(typeof(R)).Length, child:GetComponentsInParent(typeof(R), true).Length,
                child.activeSelf, child.activeInHierarchy }) do r[#r + 1] = v end
            child:SetActive(true)
            local quiet = T.SendMessageOptions.DontRequireReceiver
            parent:SendMessage('Ping', 'a')
            parent:SendMessage('Ping')
            parent:SendMessage('Missing', quiet)
            parent:SendMessage('Missing', nil, quiet)
            child:SendMessageUpwards('Ping', 'b')
            child:SendMessageUpwards('Ping')
            child:SendMessageUpwards('Ping', 'c', quiet)
            parent:BroadcastMessage('Ping', 'd')
            parent:BroadcastMessage('Ping')
            parent:BroadcastMessage('Ping', 'e', quiet)
            parent.tag, parent.layer, parent.isStatic = 'Player', 3, true
            for _, v in ipairs({ parent:CompareTag('Player'), parent.tag, parent.layer, parent.isStatic,
                GO.FindWithTag('Player') == parent, GO.FindGameObjectWithTag('Player') == parent,
                GO.FindGameObjectsWithTag('Player').Length, GO.Find('go_parent/go_child') == child,
                GO.Find('go_child') == child, parent.transform == child.transform.parent, parent.scene.name,
                parent.gameObject == parent, (pcall(function() parent.tag = 'NoSuchTag' end)) }) do r[#r + 1] = v end
            parent.tag = 'Untagged'
            return table.unpack(r)"));
        Assert.Equal(new object[] { "New Game Object", true, true, true, 2L, 2L, 2L, true, true, 1L, 2L, 1L, 2L, false, false,
            true, "Player", 3L, true, true, true, 1L, true, true, true, "main", true, false }, r);
        // SendMessageUpwards calls the child before the parent, BroadcastMessage calls the parent
        // before its child, and a call without a value logs an empty value.
        Assert.Equal("go_parent:a go_parent: go_child:b go_parent:b go_child: go_parent: go_child:c go_parent:c "
            + "go_parent:d go_child:d go_parent: go_child: go_parent:e go_child:e ", Receiver.log);
        // Exactly one log line may report a missing receiver, even though the script sends Missing
        // twice.
        Assert.Single(log.Split('\n'), l => l.Contains("SendMessage Missing has no receiver"));
    }

    [Fact]
    public void PopMessageCallsBackWhenItGoes()
    {
        // DestroyObj does not run the callback at once, so popped is still 0 when the script
        // returns.
        object[] r = TestGame.Lua(@"
            popped = 0
            local pop = CS.Firefly.Unity.UI.UIEngine.Instance:PopMsg('bye', CS.UnityEngine.Color(1, 1, 1, 1))
            local ctrl = pop:GetComponent('PopMessageController')
            ctrl:SetCb(function() popped = popped + 1 end)
            ctrl:DestroyObj()
            return popped");
        Assert.Equal(0L, r[0]);
        // After one frame, the callback has run exactly once.
        Simulation.Frame();
        Assert.Equal(1L, TestGame.Lua("return popped")[0]);
    }
}

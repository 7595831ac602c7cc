/*
 * Checks three component scripts on their own: CameraControl's mapping from mouse axes and keys to
 * a value, IKScript's left-hand IK goal, and LayerMaskExampleScript's fade of layer weight 1. Each
 * test builds the level with Setup.Game first, then adds its own objects and steps time.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ScriptTests
{
    [Fact]
    public void CameraControl_maps_the_mouse_axis_and_falls_back_to_the_key()
    {
        Setup.Game();
        // The key values below equal 2 × this 0.02 s step.
        Engine.Step(0.02f);
        var scroll = new CameraControl(TargetEnum.Distance, KeyCode.Space, MouseCodeEnum.ScrollWheel, 2);
        Input.axes["Mouse ScrollWheel"] = 0.1f;
        Input.axes["Mouse X"] = 0.5f;
        Input.axes["Mouse Y"] = -0.5f;
        Input.keys.Add(KeyCode.Space);
        // With factor 2, mouse axes scale by 4 (0.5 → 2, −0.5 → −2), and the scroll wheel also
        // flips sign (0.1 → −0.4). With the wheel at zero, the held key gives 0.04.
        Assert.True(scroll.IsPressed);
        Assert.Equal(-0.4f, scroll.Value, 4);
        Assert.Equal(2f, new CameraControl(TargetEnum.Distance, MouseCodeEnum.X, 2).Value, 4);
        Assert.Equal(-2f, new CameraControl(TargetEnum.Distance, MouseCodeEnum.Y, 2).Value, 4);
        Input.axes["Mouse ScrollWheel"] = 0;
        Assert.Equal(0.04f, scroll.Value, 4);
        Assert.Equal(0.04f, new CameraControl(TargetEnum.Distance, KeyCode.Space, 2).Value, 4);
    }

    [Fact]
    public void IKScript_puts_the_left_hand_goal_with_the_animator_weight()
    {
        Setup.Game();
        var arm = new GameObject("Arm");
        var animator = arm.AddComponent<Animator>();
        var ik = arm.AddComponent<IKScript>();
        ik.LHandPos1 = new GameObject("Hand").transform;
        ik.LHandPos1.position = new Vector3(1, 2, 3);
        // After a step, the left-hand goal sits at LHandPos1 with the LHandWeight float as its
        // weight.
        animator.SetFloat("LHandWeight", 0.6f);
        Engine.Step(Level.dt);
        Assert.Equal(new Vector3(1, 2, 3), animator.GetIKPosition(AvatarIKGoal.LeftHand));
        Assert.Equal(0.6f, animator.GetIKPositionWeight(AvatarIKGoal.LeftHand));
    }

    [Fact]
    public void LayerMaskExampleScript_fades_layer_one_up_and_down_at_0_7_per_second()
    {
        Setup.Game();
        var animator = new GameObject("Body").AddComponent<Animator>();
        animator.gameObject.AddComponent<LayerMaskExampleScript>();
        var weights = new List<float>();
        for (int i = 0; i < 200; i++)
        {
            Engine.Step(Level.dt);
            weights.Add(animator.GetLayerWeight(1));
        }
        // At 0.7 per second the weight is 0.35 after 20 steps, reaches 1 in about 1.43 s and falls
        // back to 0 in about as long. It is 0.35 again 21 steps after reaching 0.
        Assert.Equal(0.35f, weights[19], 3);
        int top = weights.IndexOf(1), bottom = weights.IndexOf(0, top);
        Assert.InRange(top * Level.dt, 1.4f, 1.5f);
        Assert.InRange((bottom - top) * Level.dt, 1.4f, 1.5f);
        Assert.Equal(0.35f, weights[bottom + 21], 3);
    }
}

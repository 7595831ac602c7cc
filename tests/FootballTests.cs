/*
 * Checks the football runner level built by Setup.Game: body setup at start, running and scoring,
 * passing by tap, tackles that turn a body into a ragdoll, the defender's fall and respawn, which
 * contacts count, the bot's Follow log and the goal arrow. Tests advance time with Engine.Step or
 * Level.Play and read state back from the easy game object and the fooballamericain bodies. Loops
 * that wait for an event stop at 10 seconds of game time, so a missed event fails an assertion
 * instead of hanging the run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FootballTests
{
    /// <summary>
    /// Looks the defender up by name among untagged objects, so it is only useful after the level
    /// has been built in the test.
    /// </summary>
    static fooballamericain Defender() => Setup.Find("Defender").GetComponent<fooballamericain>();

    [Fact]
    public void Start_sets_up_the_body_as_triggers_with_fasthit_on_kinematic_bodies()
    {
        easy game = Setup.Game();
        game.player1.miroir = true;
        // One step runs the start logic, so miroir has to be set before it for the animator's
        // mirroir bool to pick it up.
        Engine.Step(Level.dt);
        Assert.True(game.player1.GetComponent<Animator>().GetBool("mirroir"));
        Assert.Equal(2, game.player1.col.Length);
        Assert.All(game.player1.col, c => Assert.True(c.isTrigger && c.GetComponent<fasthit>()));
        Assert.All(game.player1.rig, r => Assert.True(r.isKinematic && !r.useGravity));
    }

    [Fact]
    public void Runner_moves_at_world_speed_scores_its_distance_and_stops_after_finish()
    {
        easy game = Setup.Game(run: true);
        Level.Play(1);
        Transform runner = game.player1.transform;
        // One second at world speed 5 puts the runner near z = 5, and the score is that distance
        // truncated to an int, here 4 or 5; only the ball carrier, player1, shows its icon.
        Assert.InRange(runner.position.z, 4.8f, 5.2f);
        Assert.Equal((int)runner.position.z, game.score);
        Assert.True(game.player1.icon.activeSelf);
        Assert.False(game.player2.icon.activeSelf);
        // After finish the runner must not move any further and its icon hides.
        game.finish();
        float z = runner.position.z;
        Level.Play(0.5f);
        Assert.Equal(z, runner.position.z);
        Assert.False(game.player1.icon.activeSelf);
    }

    [Fact]
    public void Tap_passes_the_ball_once_until_canhit_clears()
    {
        easy game = Setup.Game(run: true);
        Level.Play(0.5f);
        // A tap at (900, 300) passes from player1 to player2; the tap at (300, 300) must not pass
        // back while canhit is still set, and 0.3 s later canhit has cleared.
        Level.Tap(900, 300);
        Assert.Same(game.player2.gameObject, game.go.obj);
        Assert.True(game.player2.igotball && !game.player1.igotball);
        Assert.Equal("up.pass", game.player1.GetComponent<Animator>().state);
        Assert.True(game.son_push_bonus.isPlaying);
        Level.Tap(300, 300);
        Assert.True(game.player2.igotball);
        Level.Play(0.3f);
        Assert.False(game.canhit);
    }

    [Fact]
    public void Tackled_carrier_falls_the_world_stops_and_the_level_finishes()
    {
        easy game = Setup.Game(run: true);
        Level.Play(0.5f);
        Level.Tap(900, 300);
        while (game.Global_Speed > 0 && Time.time < 10) Engine.Step(Level.dt);
        fooballamericain carrier = game.player2, defender = Defender();
        // The tackled carrier turns into a ragdoll: animator off, solid colliders, and dynamic
        // bodies under gravity.
        Assert.False(carrier.GetComponent<Animator>().enabled);
        Assert.All(carrier.col, c => Assert.False(c.isTrigger));
        Assert.All(carrier.rig, r => Assert.True(!r.isKinematic && r.useGravity));
        Assert.True(defender.acti && defender.adio.isPlaying);
        Assert.All(defender.col, c => Assert.Equal("ground", c.tag));
        // The level finishes between 1.4 and 1.6 s after the world stops.
        Level.Play(1.4f);
        Assert.False(game.isfinish);
        Level.Play(0.2f);
        Assert.True(game.isfinish);
    }

    [Fact]
    public void Defender_falls_before_a_runner_without_the_ball_gets_a_boost_and_respawns_ahead()
    {
        easy game = Setup.Game(run: true);
        fooballamericain defender = Defender();
        while (!defender.acti && Time.time < 10) Engine.Step(Level.dt);
        Assert.True(game.player2.GetComponent<Animator>().enabled);
        Assert.Equal(5, game.Global_Speed);
        Assert.False(defender.GetComponent<Animator>().enabled);
        Assert.All(defender.col, c => Assert.Equal("ground", c.tag));
        fasthit part = defender.col[0].GetComponent<fasthit>();
        // Worked number: the part leaves at z-speed 12.5 and loses a share of dt × 3.5 in the
        // first step, so vv.z = 12.5 × (1 − 3.5·dt). The body's velocity equals vv then, but after
        // the next step the body keeps that velocity while vv.z keeps shrinking.
        Assert.Equal(12.5f * (1 - Level.dt * 3.5f), part.vv.z, 3);
        Assert.Equal(part.vv, part.rig.velocity);
        Vector3 velocity = part.rig.velocity;
        Engine.Step(Level.dt);
        Assert.Equal(velocity, part.rig.velocity);
        Assert.True(part.vv.z < velocity.z);
        while (defender.acti && Time.time < 10) Engine.Step(Level.dt);
        // Once acti clears, the defender stands 21 to 25.2 units ahead of player2 at x = ±1,
        // animating again, with trigger colliders tagged Player and kinematic bodies.
        Assert.InRange(defender.transform.position.z - game.player2.transform.position.z, 21, 25.2f);
        Assert.Equal(1, System.Math.Abs(defender.transform.position.x));
        Assert.True(defender.GetComponent<Animator>().enabled);
        Assert.All(defender.col, c => Assert.True(c.isTrigger && c.tag == "Player"));
        Assert.All(defender.rig, r => Assert.True(r.isKinematic && !r.useGravity));
    }

    [Fact]
    public void Respawn_is_nearer_below_speed_4_and_5_further_near_the_last_one()
    {
        easy game = Setup.Game();
        Engine.Step(Level.dt);
        fooballamericain defender = Defender();
        // Below speed 4 the respawn lands 16 to 20 ahead; with last_pos at z = 18 the same call
        // puts it 5 further on, at 21 to 25.
        game.Global_Speed = 3;
        defender.reactive();
        Assert.InRange(defender.transform.position.z, 16, 20);
        game.last_pos = new Vector3(0, 0, 18);
        defender.reactive();
        Assert.InRange(defender.transform.position.z, 21, 25);
    }

    [Fact]
    public void Contacts_within_a_body_or_with_ground_parts_are_ignored()
    {
        easy game = Setup.Game();
        Engine.Step(Level.dt);
        fooballamericain carrier = game.player1, defender = Defender();
        fasthit part = carrier.col[0].GetComponent<fasthit>();
        // Three contacts that must change nothing: two parts of the same body, a hit on a part
        // tagged ground, and a hit from a part that is itself tagged ground.
        part.OnTriggerEnter(carrier.col[1]);
        defender.col[0].tag = "ground";
        part.OnTriggerEnter(defender.col[0]);
        defender.col[0].tag = "Player";
        part.tag = "ground";
        part.OnTriggerEnter(defender.col[0]);
        Assert.True(carrier.GetComponent<Animator>().enabled);
        Assert.False(defender.acti);
    }

    [Fact]
    public void Bot_behind_its_target_logs_Follow_unless_fallen()
    {
        Setup.Game();
        fooballamericain defender = Defender();
        // At z = −5, behind its target, the bot logs Follow on each step; once acti is set, it
        // stops logging it.
        defender.transform.position = new Vector3(1, 0, -5);
        Assert.Contains("Follow", Setup.Log(() => Engine.Step(Level.dt)));
        defender.acti = true;
        Assert.DoesNotContain("Follow", Setup.Log(() => Engine.Step(Level.dt)));
    }

    [Fact]
    public void Goal_arrow_points_at_objend_from_iam_and_hides_without_them()
    {
        easy game = Setup.Started();
        game.objend.transform.position = game.iam.transform.position + new Vector3(3, 0, 3);
        Engine.Step(Level.dt);
        flechelook arrow = Setup.Find("Arrow").GetComponent<flechelook>();
        // objend lies 3 right and 3 forward of iam, a 45° diagonal, which the arrow shows as z =
        // 315°; with no objend the arrow image hides.
        Assert.Equal(315f, arrow.rec.eulerAngles.z, 2);
        Assert.True(arrow.img.enabled);
        game.objend = null;
        Engine.Step(Level.dt);
        Assert.False(arrow.img.enabled);
    }
}

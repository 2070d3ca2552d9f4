/*
 * Each test builds a minimal scene with Scenes.Add or Scenes.Points, advances engine time with
 * Engine.Run, and checks one track behaviour. The behaviours covered are checkpoint counting, the
 * hurdle sound, controller-hit logging, timed hiding, dust spawning, walking between points, a
 * waypoint patrol with its attack, and a spinning magnet.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrackTests : SceneTest
{
    [Fact]
    public void CheckPointsCountToTwentySixThenRestartAndTellThePlayerController()
    {
        var controller = Scenes.Add<Controller>("Player Controller");
        var dog = Scenes.Add<CheckPoints>("GermanShepherd");
        var checkPoint = Scenes.Add<Collider>("Check Point", "CHECKPOINT");
        Engine.Run(0.02f);
        // A collider without the CHECKPOINT tag leaves the counter at 0.
        dog.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("Hurdle"));
        Assert.Equal(0, CheckPoints.Counter);
        // Twenty-six entries bring the controller to 26, and the twenty-seventh resets both values
        // to 0.
        for (int i = 0; i < 26; i++)
            dog.SendMessage("OnTriggerEnter", checkPoint);
        Assert.Equal(26, controller.LastCheckPoint);
        dog.SendMessage("OnTriggerEnter", checkPoint);
        Assert.Equal(0, CheckPoints.Counter);
        Assert.Equal(0, controller.LastCheckPoint);
    }

    [Fact]
    public void HurdlePlaysItsSoundOnlyForThePlayer()
    {
        var hurdle = Scenes.Add<CheckHardels>("Hurdle");
        // The sound source is assigned by hand because the hurdle plays whatever its hurdel field
        // holds.
        hurdle.hurdel = hurdle.gameObject.AddComponent<AudioSource>();
        // Tag B is ignored, and only the Player tag starts the sound.
        hurdle.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("1", "B"));
        Assert.False(hurdle.hurdel.isPlaying);
        hurdle.SendMessage("OnTriggerEnter", Scenes.Add<Collider>("GermanShepherd", "Player"));
        Assert.True(hurdle.hurdel.isPlaying);
    }

    [Fact]
    public void ControllerHitIsLogged()
    {
        // Console output is captured so the logged text can be searched.
        var log = new StringWriter();
        System.Console.SetOut(log);
        Scenes.Add<CharacterCont>("GermanShepherd").SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = Scenes.Add<Collider>("Hurdle") });
        Assert.Contains("saaad", log.ToString());
    }

    [Fact]
    public void DestroyMeHidesItsObjectFiveSecondsAfterEachEnable()
    {
        var puff = Scenes.Add<DestroyMe>("Dust Puff").gameObject;
        for (int i = 0; i < 2; i++)
        {
            // The object is still active at 4.9 s and hidden by 5.1 s. Re-enabling it restarts the
            // delay, so the second pass hides it again.
            Engine.Run(4.9f);
            Assert.True(puff.activeSelf);
            Engine.Run(0.2f);
            Assert.False(puff.activeSelf);
            puff.SetActive(true);
        }
    }

    [Fact]
    public void DustAppearsUnderTheCameraFromFiveSecondsOnEveryFifthOfASecond()
    {
        // The dust is expected to be parented to this object named Main Camera.
        var camera = new GameObject("Main Camera");
        Scenes.Add<DustWork>("Dust Work").dustPartile = new GameObject("Dust");
        // Nothing spawns before 5 s, and then each 0.2 s brings one clone. Each clone is
        // deactivated so that the next GameObject.Find returns the new one.
        Engine.Run(5);
        Assert.Null(GameObject.Find("Dust(Clone)"));
        for (int i = 0; i < 2; i++)
        {
            Engine.Run(0.2f);
            var dust = GameObject.Find("Dust(Clone)");
            Assert.Same(camera.transform, dust.transform.parent);
            dust.SetActive(false);
        }
    }

    [Fact]
    public void AnimControlerTurnsWalksAndLoopsOverItsPoints()
    {
        var walker = Scenes.Add<Animation>("Walker");
        var walk = new AnimationClip();
        walker.AddClip(walk, "Walk");
        var points = Scenes.Points(new Vector3(6, 0, 0), new Vector3(0, 0, 0));
        var anim = walker.gameObject.AddComponent<AnimControler>();
        (anim.myTransform, anim.Points, anim.range, anim.stop) = (walker.transform, points, 4, 0.5f);
        Engine.Run(1);
        Assert.True(walker.IsPlaying("Walk"));
        Assert.Same(walk, walker.clip);
        Assert.Equal(new Vector3(0, 0, 0), walker.transform.position);
        Assert.True(walker.transform.forward.x > 0.99f);
        anim.range = 10;
        Engine.Run(3);
        Assert.Same(points[1], anim.currentPoint);
        Engine.Run(3);
        Assert.Same(points[0], anim.currentPoint);
    }

    [Fact]
    public void WaypointsPatrolInALoopThenAttackChasesAndJumpsAtThePlayer()
    {
        var player = Scenes.Points(new Vector3(0, 0, 10))[0];
        player.tag = "Player";
        var agent = Scenes.Add<NavMeshAgent>("Wolf");
        agent.stoppingDistance = 0.5f;
        var anims = agent.gameObject.AddComponent<Animation>();
        foreach (var clip in new[] { "Walk", "Run Fast", "Attack Jump" })
            anims.AddClip(new AnimationClip(), clip);
        var wolf = agent.gameObject.AddComponent<Waypoints>();
        // The patrol points are 3 units apart, and the destination alternates about every 1.2 s.
        wolf.Points = Scenes.Points(new Vector3(3, 0, 0), new Vector3(0, 0, 0)).Select(p => p.transform).ToArray();
        Engine.Run(0.02f);
        Assert.True(anims.IsPlaying("Walk"));
        Assert.Equal(wolf.Points[0].position, agent.destination);
        Engine.Run(1.2f);
        Assert.Equal(wolf.Points[1].position, agent.destination);
        Engine.Run(1.2f);
        Assert.Equal(wolf.Points[0].position, agent.destination);
        // Far from the player, Attack switches to Run Fast and targets the player.
        wolf.Attack();
        Assert.True(anims.IsPlaying("Run Fast"));
        Assert.Equal(player.transform.position, agent.destination);
        // The loop steps until the wolf is inside the stopping distance, where the second Attack
        // jumps and loops.
        while (Vector3.Distance(agent.transform.position, player.transform.position) >= agent.stoppingDistance)
            Engine.Run(0.02f);
        wolf.Attack();
        Assert.True(anims.IsPlaying("Attack Jump") && wolf.shouldAttack);
        Assert.Equal(WrapMode.Loop, anims.wrapMode);
    }

    [Fact]
    public void WaypointsPatrolGoesOnWithNoStoppingDistance()
    {
        // The stopping distance is left at its default, and the patrol still moves on to the
        // second point within 0.6 s.
        Scenes.Points(new Vector3(0, 0, 10))[0].tag = "Player";
        var agent = Scenes.Add<NavMeshAgent>("Wolf");
        agent.gameObject.AddComponent<Animation>();
        var wolf = agent.gameObject.AddComponent<Waypoints>();
        wolf.Points = Scenes.Points(new Vector3(1, 0, 0), new Vector3(0, 0, 0)).Select(p => p.transform).ToArray();
        Engine.Run(0.6f);
        Assert.Equal(wolf.Points[1].position, agent.destination);
    }

    [Fact]
    public void RotateSpinsHalfADegreeEachPhysicsStep()
    {
        // Half a degree per physics step over one second gives -25 degrees about z. Only the z
        // component is compared, to four decimals.
        var spin = Scenes.Add<rotate>("Magnet");
        Engine.Run(1);
        Assert.Equal(Quaternion.Euler(0, 0, -25).z, spin.transform.rotation.z, 4);
    }
}

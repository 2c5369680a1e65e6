/*
 * Drives a Slingshot in loaded scenes. It drags the character within reach, releases it, returns
 * it on leaving the camera and returns it after a floor touch. It also checks the rope line and
 * the mirrored sight line.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Slingshot, rope and aim lines.
public class SlingshotTests : EngineTest
{
    [Fact]
    public void TheCharacterIsDraggedWithinReachReleasedAndPutBackOnLeavingTheCamera()
    {
        Load(3);
        var sling = new Slingshot();
        Engine.Step(0.1f);

        sling.ball.gameObject.SendMessage("OnMouseDown");
        // (-6, 0) lies 1 unit from the rest point (-5, 0), so the character follows the mouse
        // exactly. The bed sits 0.6 below it.
        Input.mousePosition = new Vector3(-6f, 0f, 0f);
        Engine.Step(0.1f);
        Assert.Equal((-6f, 0f), (sling.Position.x, sling.Position.y));
        Assert.Equal((-6f, -0.6f), (sling.slingBed.position.x, sling.slingBed.position.y));
        Input.mousePosition = new Vector3(-8f, -4f, 0f);
        Engine.Step(0.1f);
        // Trace: (-8, -4) lies at offset (-3, -4) from (-5, 0), which is 5 units away. Clamped to
        // reach 2 in the same direction, the offset becomes (-1.2, -1.6), giving (-6.2, -1.6).
        Assert.Equal((-6.2f, -1.6f), (sling.Position.x, sling.Position.y));

        sling.ball.gameObject.SendMessage("OnMouseUp");
        var joint = sling.ball.GetComponent<SpringJoint2D>();
        Engine.Step(0.1f);
        // One step after release the joint is still enabled. On the next step the joint, the line
        // and the ball's script are all disabled.
        Assert.True(joint.enabled);
        Engine.Step(0.1f);
        Assert.Equal((false, false, false), (joint.enabled, sling.ball.GetComponent<LineRenderer>().enabled, sling.ball.enabled));

        // Leaving the camera trigger puts the character back at (-5, 0) and turns all three back
        // on.
        sling.ball.gameObject.SendMessage("OnTriggerExit2D", sling.camera);
        Assert.Equal((-5f, 0f), (sling.Position.x, sling.Position.y));
        Assert.Equal((true, true, true), (joint.enabled, sling.ball.GetComponent<LineRenderer>().enabled, sling.ball.enabled));
    }

    [Fact]
    public void OnTheFloorItBouncesWithTheWorldsSoundAndIsPutBackAfterFiveSeconds()
    {
        // Scene 3 expects the Piu sound and scene 8 the Spring sound. Both sounds are present each
        // time, so only the scene decides which one plays.
        foreach (var (scene, sound) in new[] { (3, "Piu"), (8, "Spring") })
        {
            Load(scene);
            var audio = Make<AudioManager>();
            audio.sounds = new[] { new Sound { name = "Piu" }, new Sound { name = "Spring" } };
            var sling = new Slingshot();
            var floor = new Collision2D { gameObject = new GameObject("floor") { tag = "floor" } };
            Engine.Step(0.1f);
            sling.ball.transform.position = new Vector3(4f, -3f, 0f);

            sling.ball.gameObject.SendMessage("OnCollisionEnter2D", floor);
            sling.ball.gameObject.SendMessage("OnCollisionStay2D", floor);
            Assert.Equal(new[] { sound }, audio.sounds.Where(s => s.source.isPlaying).Select(s => s.name));
            Run(4.9f);
            Assert.Equal(4f, sling.Position.x);
            // The reset comes 5 seconds after the floor touch: at 4.9 seconds x is still 4, and at
            // 5.1 seconds it is back at -5.
            Run(0.2f);
            Assert.Equal(-5f, sling.Position.x);

            // Resting on the floor sends a touch every step, yet only one reset follows.
            sling.ball.gameObject.SendMessage("OnCollisionStay2D", floor);
            Run(0.5f);
            sling.ball.gameObject.SendMessage("OnCollisionStay2D", floor);
            Run(4.7f);
            sling.ball.transform.position = new Vector3(4f, -3f, 0f);
            Run(0.5f);
            // Trace: touches come at 0 and 0.5. At 5.2 the ball is moved to x 4, and it is still
            // there at 5.7. A second reset at 5.5 would have moved it, so the later touch started
            // none.
            Assert.Equal(4f, sling.Position.x);
        }
    }

    [Fact]
    public void TheRopeFollowsItsEndAndTheSightMirrorsIt()
    {
        var end = new GameObject("end").transform;
        var rope = Make<DrawLine>();
        var ropeLine = rope.gameObject.AddComponent<LineRenderer>();
        (rope.origin, rope.destination) = (new GameObject("rope start").transform, end);
        var sight = Make<DrawSight>();
        var sightLine = sight.gameObject.AddComponent<LineRenderer>();
        (sight.origin, sight.destination) = (new GameObject("sight start").transform, end);
        Engine.Step(0.1f);

        end.position = new Vector3(2f, -5f, 0f);
        Engine.Step(0.1f);
        // The rope's second point follows the end's position.
        Assert.Equal(end.position, ropeLine.GetPosition(1));
        // The expected sight start is x = -2 and y = -7.18, compared to 4 decimal places, after
        // the end moves to (2, -5). The sight line runs from that start to the end.
        Assert.Equal(-2f, sight.origin.position.x);
        Assert.Equal(-7.18f, sight.origin.position.y, 4);
        Assert.Equal((sight.origin.position, end.position), (sightLine.GetPosition(0), sightLine.GetPosition(1)));
    }
}

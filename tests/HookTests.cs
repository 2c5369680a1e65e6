/*
 * Drives a movable hook through one cycle. Dragging and releasing launches the character, greys
 * the hook and turns its collider off. When the character leaves the camera's trigger, the hook
 * turns white and catchable again. A trigger from the character then puts it at the hook's point,
 * and the next release greys the hook anew.
 */
using UnityEngine;
using Xunit;

// Movable hook.
public class HookTests : EngineTest
{
    [Fact]
    public void AUsedHookGreysAndCatchesAgainOnceTheCharacterIsPutBack()
    {
        Load(3);
        var sling = new Slingshot();
        var hook = Make<Hook>();
        hook.transform.position = new Vector3(2f, 1f, 0f);
        var collider = hook.gameObject.AddComponent<Collider2D>();
        var look = hook.gameObject.AddComponent<SpriteRenderer>();
        hook.gameObject.AddComponent<Rigidbody2D>();
        hook.gameObject.AddComponent<SpringJoint2D>();
        Engine.Step(0.1f);

        hook.gameObject.SendMessage("OnMouseDown");
        Input.mousePosition = new Vector3(2f, 5f, 0f);
        Engine.Step(0.1f);
        // The pointer is 4 units above the hook at (2, 1), and the test expects the character at y
        // 2.5, which is 1.5 above the hook.
        Assert.Equal(2.5f, sling.Position.y, 3);
        hook.gameObject.SendMessage("OnMouseUp");
        Run(0.2f);
        var grey = new Color(0.3f, 0.3f, 0.3f, 0.6f);
        Assert.Equal((grey, false), (look.color, collider.enabled));

        sling.ball.gameObject.SendMessage("OnTriggerExit2D", sling.camera);
        Engine.Step(0.1f);
        Assert.Equal((new Color(1f, 1f, 1f), true), (look.color, collider.enabled));

        hook.gameObject.SendMessage("OnTriggerEnter2D", sling.ball.GetComponent<Collider2D>());
        Engine.Step(0.1f);
        Assert.Equal((2f, 1f), (sling.Position.x, sling.Position.y));

        hook.gameObject.SendMessage("OnMouseDown");
        hook.gameObject.SendMessage("OnMouseUp");
        Run(0.2f);
        Assert.Equal((grey, false), (look.color, collider.enabled));
    }
}

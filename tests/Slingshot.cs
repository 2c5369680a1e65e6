/*
 * Creates a launch test's objects in the current scene and sets the ball's references before any
 * frame runs, because Engine.Step calls Awake and Start only on the next step.
 */
using UnityEngine;

// The slingshot as a level wires it: the camera, the character on its fixed hook with its rope and
// sling bed.
public class Slingshot
{
    public readonly Collider2D camera = EngineTest.Make<Collider2D>("MainCamera");
    public readonly Ball ball = EngineTest.Make<Ball>("Player");
    public readonly Rigidbody2D fixedHook = EngineTest.Make<Rigidbody2D>();
    public readonly Transform slingBed = new GameObject("sling bed").transform;

    public Slingshot()
    {
        // Camera.main finds the object by its MainCamera tag and then asks it for a Camera, so it
        // gives null without this.
        camera.gameObject.AddComponent<Camera>();
        fixedHook.transform.position = new Vector3(-5f, 0f, 0f);
        slingBed.position = new Vector3(-5f, -0.6f, 0f);
        ball.transform.position = fixedHook.transform.position;
        ball.gameObject.AddComponent<Animator>();
        ball.gameObject.AddComponent<SpringJoint2D>();
        ball.gameObject.AddComponent<LineRenderer>();
        ball.gameObject.AddComponent<BoxCollider2D>();
        ball.rb = ball.gameObject.AddComponent<Rigidbody2D>();
        ball.hook = fixedHook;
        ball.hookPos = fixedHook.transform;
        ball.slingBed = slingBed;
    }

    public Vector3 Position => ball.transform.position;
}

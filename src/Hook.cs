/*
 * Lets the player launch again from a hook it lands on. Entering the trigger sets isHookedIn, and
 * the next FixedUpdate puts the character on this hook through Ball.ReplacePlayerMovableHook.
 * Dragging clamps the character to maxDragDistance from this hook's Rigidbody2D, and after release
 * the hook turns off its spring, greys out and stops catching. While Ball.movingHook is set, each
 * Hook brings back its colour and collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Hook : MonoBehaviour
{
    public float releaseTime = .15f;
    public float maxDragDistance = 1.5f;

    private Animator anim;
    private SpriteRenderer hookRenderer;
    private Color hookInitialColor;
    private Color hookColor = new Color(0.3f, 0.3f, 0.3f, 0.6f);
    private Collider2D hookCollider;

    private bool isPressed = false;
    private bool isHookedIn = false;

    Ball playerBall;
    Rigidbody2D playerRB;
    Rigidbody2D movableHook;
    Transform playerPos;

    void Start()
    {
        // Requires a Player-tagged object that has Animator, Ball and Rigidbody2D components.
        anim = GameObject.FindWithTag("Player").GetComponent<Animator>();
        playerBall = GameObject.FindWithTag("Player").GetComponent<Ball>();
        playerRB = GameObject.FindWithTag("Player").GetComponent<Rigidbody2D>();
        playerPos = GameObject.FindWithTag("Player").GetComponent<Transform>();
        hookCollider = GetComponent<Collider2D>();
        hookRenderer = GetComponent<SpriteRenderer>();
        movableHook = GetComponent<Rigidbody2D>();

        // The spring stays off until this hook is pressed.
        GetComponent<SpringJoint2D>().enabled = false;
        hookInitialColor = hookRenderer.color;
    }

    void FixedUpdate()
    {
        if (isPressed)
        {
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (Vector3.Distance(touchPos, movableHook.position) > maxDragDistance)
                playerRB.position = movableHook.position + (touchPos - movableHook.position).normalized * (maxDragDistance);
            else
                playerRB.position = touchPos;
        }

        if (isHookedIn)
        {
            playerBall.ReplacePlayerMovableHook(movableHook);
            // Cleared right away, so one entry places the character once.
            isHookedIn = false;
        }

        // Once the character is put back on the fixed hook, used hooks catch again.
        if (playerBall.movingHook)
        {
            HookReset();
        }
    }

    private void OnMouseDown()
    {
        isPressed = true;
        playerRB.isKinematic = true;
        // Clearing movingHook stops the per-step resets, so the greying done after this release
        // stays.
        playerBall.movingHook = false;
        anim.SetBool("isClicked", true);
        isHookedIn = false;
        GetComponent<SpringJoint2D>().enabled = true;
    }

    private void OnMouseUp()
    {
        isPressed = false;

        playerRB.isKinematic = false;

        StartCoroutine(Release());
    }

    /// <summary>
    /// After release the hook is greyed and its collider off, so it cannot catch the player again
    /// until HookReset, once the player is put back on the fixed hook.
    /// </summary>
    IEnumerator Release()
    {
        yield return new WaitForSeconds(releaseTime);

        GetComponent<SpringJoint2D>().enabled = false;
        // Disabling Ball stops its FixedUpdate from also moving the body or sling bed.
        playerBall.PlayerEnable();
        hookCollider.enabled = false;
        hookRenderer.color = hookColor;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            isHookedIn = true;
        }
    }

    void HookReset()
    {
        hookCollider.enabled = true;
        hookRenderer.color = hookInitialColor;
        GetComponent<SpringJoint2D>().enabled = false;
    }
}

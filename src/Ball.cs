/*
 * Runs a sling launch for the character. While the mouse holds it, FixedUpdate moves its
 * Rigidbody2D to the pointer, clamped to maxDragDistance from the hook, and the sling bed follows
 * 0.6 units below it. On release, physics takes over again. After releaseTime the SpringJoint2D
 * and LineRenderer turn off and the script disables itself. ReplacePlayer puts the character back
 * on hookPos when it leaves the MainCamera trigger or 5 seconds after it first rests on the floor,
 * and sets movingHook for Hook.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Ball : MonoBehaviour
{
    public float releaseTime = .15f;
    public float maxDragDistance = 2f;

    private bool isPressed = false;
    private bool isFollowing = false;
    private bool isWaiting = false;

    public bool movingHook = false;
    
    public Animator anim;
    public Rigidbody2D rb;
    public Rigidbody2D hook;
    public Transform hookPos;
    public Transform slingBed;

    private Vector3 slingInitialPos;

    void Start()
    {
        anim = GetComponent<Animator>();
        anim.SetBool("isClicked", false);
        slingInitialPos = slingBed.position;
    }

    void FixedUpdate()
    {
        if(isPressed)
        {
            isFollowing = true;
          
            // The Vector3 from ScreenToWorldPoint becomes a Vector2 here, dropping z, so the
            // distance check is in the 2D plane.
            Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Example: hook at (0,0), pointer at (3,4), distance 5 > 2, so the body goes to
            // (0.6,0.8)*2 = (1.2,1.6).
            if(Vector3.Distance(touchPos, hook.position) > maxDragDistance)
                rb.position = hook.position + (touchPos - hook.position).normalized * maxDragDistance;
            else
               rb.position = touchPos;
        }  

        if(isFollowing)
        {
            // isFollowing stays true after the button is released until Release finishes, so the
            // bed keeps tracking the ball while the spring pulls it.
            slingBed.position = new Vector3(transform.position.x, transform.position.y - 0.6f, transform.position.z);
        }

        else
        {
            slingBed.position = slingInitialPos;
        }
    }

    private void OnMouseDown()
    {
        Debug.Log("Personagem clicado!!");
        isPressed = true;
        // Kinematic while dragging, so gravity and the spring do not fight the positions set in
        // FixedUpdate.
        rb.isKinematic = true;
        anim.SetBool("isClicked", true);
    }

    private void OnMouseUp()
    {
        Debug.Log("Personagem solto!!");
        isPressed = false;
        rb.isKinematic = false;

        StartCoroutine(Release());
   }

    IEnumerator Release()
    {
        yield return new WaitForSeconds(releaseTime);

        // Turning the spring off frees the ball. Coroutines and collision callbacks still run on a
        // disabled MonoBehaviour, so the floor and camera checks keep working.
        GetComponent<SpringJoint2D>().enabled = false;
        GetComponent<LineRenderer>().enabled = false;
        isFollowing = false;

        this.enabled = false;
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(5);

        // The flag is cleared before the reset, so the next floor contact can start a new wait.
        isWaiting = false;
        ReplacePlayer();
    }

    public void PlayerEnable()
    {
        this.enabled = false; 
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "MainCamera")
        {
            ReplacePlayer();
        }
    }

    /// <summary>
    /// Fires every physics step while touching the floor; the first starts a 5 second wait, then
    /// one reset follows.
    /// </summary>
    void OnCollisionStay2D(Collision2D other) 
    {
        if (other.gameObject.tag == "floor" && !isWaiting)
        {
            isWaiting = true;
            StartCoroutine(Wait());
        }
    }

    void OnCollisionEnter2D(Collision2D other) 
    {
        if (other.gameObject.tag == "floor")
        {
            // Scenes 3 to 7 play Piu and scenes 8 to 17 play Spring; other scenes play no sound on
            // landing.
            int sceneIndex = SceneManager.GetActiveScene().buildIndex;

            if (sceneIndex >= 3 && sceneIndex <= 7)  //standUp Fases
            {
                FindObjectOfType<AudioManager>().Play("Piu");
            }
            else if (sceneIndex >= 8 && sceneIndex <= 17)    //seta e tetris;
            {
                FindObjectOfType<AudioManager>().Play("Spring");
            }
        }
    }

    void ReplacePlayer()
    {
        // Sleep plus isKinematic keeps the body still at the hook until the next drag.
        rb.Sleep();
        transform.position = hookPos.position;
        transform.rotation = Quaternion.identity;
        rb.isKinematic = true;

        GetComponent<SpringJoint2D>().enabled = true;
        GetComponent<LineRenderer>().enabled = true;
        this.enabled = true;
        anim.SetBool("isClicked", false);
        // While true, each Hook resets itself every physics step; a Hook's OnMouseDown clears it.
        movingHook = true;
   }

    public void ReplacePlayerMovableHook(Rigidbody2D movableHook)
    {
        // Unlike ReplacePlayer, this leaves the spring joint and line renderer as they are and
        // does not touch movingHook.
        rb.Sleep();
        transform.position = movableHook.position;
        transform.rotation = Quaternion.identity;
        rb.isKinematic = true;
        this.enabled = true;
        anim.SetBool("isClicked", false);
    }
}

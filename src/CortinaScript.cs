/*
 * Opens or closes the curtain by setting the open bool on its Animator, doing nothing when no
 * curtain or Animator is present.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CortinaScript : MonoBehaviour
{
    public GameObject cortina;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenCortina()
    {
        if (cortina != null)
        {
            Animator anim = cortina.GetComponent<Animator>();
            if (anim != null)
            {
                anim.SetBool("open", true);
            }
        }
    }

    public void CloseCortina()
    {
        if (cortina != null)
        {
            Animator anim = cortina.GetComponent<Animator>();
            if (anim != null)
            {
                anim.SetBool("open", false);
            }
        }
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.2f);
    }

    public void WaitTime()
    {
        // StartCoroutine returns at the coroutine's first yield, so WaitTime does not delay its
        // caller.
        StartCoroutine(Wait());
    }
}

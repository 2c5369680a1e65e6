using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fires the "isClicked" trigger on the incubator animator.
/// </summary>
public class IncubatorButton : MonoBehaviour
{
    public Animator incubatorAnim;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {        
    }

    public void OnIncubatorClick() {
        incubatorAnim.SetTrigger("isClicked");
    }

}

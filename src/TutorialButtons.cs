/*
 * Pages through ten tutorial sprites with left and right buttons, reveals the next button on the
 * last page, and saves the tutorial as finished when play starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialButtons : MonoBehaviour
{
    public Player player;

    public GameObject next;
    private Animator nextAnim;

    public Sprite[] tutorial = new Sprite[10];
    public GameObject leftButton;
    public GameObject rightButton;
    public Image painel;
    
    private int count = 0;

    void Start()
    {
        painel.sprite = tutorial[count];
        leftButton.SetActive(false);
        nextAnim = next.GetComponent<Animator>();
        player.LoadPlayer();
    }
    
    public void OnRightCkick(){
        count++;
        painel.sprite = tutorial[count];
        // Page 9 is the last of the ten; hiding both arrows keeps count from going past the array.
        if(count == 9){
            leftButton.SetActive(false);
            rightButton.SetActive(false);
            nextAnim.SetTrigger("isActive");
        }
        if(count == 1){
            leftButton.SetActive(true);
        }
    }
    public void OnLeftCkick(){
        count--;
        painel.sprite = tutorial[count];
         // Hiding the left arrow on page 0 keeps count from going negative.
         if(count == 0){
            leftButton.SetActive(false);
        }
    }

    public void OnTutorialToPlayClick(){
        player.ChangeTutorial(false);
        player.SavePlayer();
    }

}

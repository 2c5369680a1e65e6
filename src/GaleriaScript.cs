/*
 * Loads the saved player and sets nine gallery slots. An unlocked item shows its image in colour,
 * has an active button and hides its pay object; a locked one is black, disabled and shows pay.
 */
using UnityEngine;
using UnityEngine.UI;

public class GaleriaScript : MonoBehaviour
{
    public Player player;

    public Button[] button = new Button[9];
    public GameObject[] pay = new GameObject[9];

    bool enable;
    public Image[] image = new Image[9];

    public void Start() {
        player.LoadPlayer();

        // The button, pay and image arrays and galleryItems each need at least 9 entries.
        for (int i = 0; i < 9; i++) {
            if (player.galleryItems[i]) {
                // Colour channels run 0 to 1, so 255 renders as white.
                image[i].color = new Color(255f,255f,255f);
                button[i].interactable = true;
                pay[i].SetActive(false);
            }
            else {
                image[i].color = new Color(0f,0f,0f);
                button[i].interactable = false;
                pay[i].SetActive(true);
            }
        }
    }
    private void Update(){
    }

    /// <summary>
    /// Flips between white and black on each call, toggling enable.
    /// </summary>
    private void changeButtonColor(Image image)
    {
        if(enable)
        {
            image.color = new Color(255f,255f,255f);
            enable = !enable;
        }
        else
        {
            image.color = new Color(0f, 0f, 0f);
            enable = !enable;
        }
    }
}

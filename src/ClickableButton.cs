using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level button enabled only when the number in its label is at most the saved level.
/// </summary>
public class ClickableButton : MonoBehaviour
{
    public Player player;

    Button button;
    Text number;

    // Start is called before the first frame update
    void Start()
    {
        button = GetComponent<Button>();
        number = GetComponentInChildren<Text>();
        player.LoadPlayer();
    }

    // Update is called once per frame
    void Update()
    {
        // The label must hold an integer, else int.Parse throws every frame.
        if((int.Parse(number.text)) > player.level)
        {
            button.interactable = false;
        }
        if ((int.Parse(number.text)) <= player.level)
        {
            button.interactable = true;
        }
    }
}

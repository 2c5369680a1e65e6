/*
 * Hides both panels at start. On a pay click it prices the 1-based item, then shows the confirm
 * panel with price and item passed to GalleryConfirmButton, or shows the negate panel when coins
 * fall short.
 */
using UnityEngine;

public class PayButton : MonoBehaviour
{
    public Player player;
    public GalleryConfirmButton confirm;
    public GameObject confirmPanel;
    public GameObject negatePanel;

    // Start is called before the first frame update
    void Start()
    {
        confirmPanel.SetActive(false);
        negatePanel.SetActive(false);
        player.LoadPlayer();
    }

    public void OnPayClick(int item) {
        int valor = 0;
        
        // Prices repeat in rows of three: items 1, 4 and 7 cost 3000, items 2, 5 and 8 cost 5000,
        // items 3, 6 and 9 cost 10000. Any other number stays at 0.
        if (item == 1 || item == 4 || item == 7) {
            valor = 3000;
        }
        if (item == 2 || item == 5 || item == 8) {
            valor = 5000;
        }
        if (item == 3 || item == 6 || item == 9) {
            valor = 10000;
        }

        if (player.coin >= valor) {
            confirmPanel.SetActive(true);
            confirm.ChangeValors(valor, item);
            
        }
        else {
            //sem dinheiro negate
            negatePanel.SetActive(true);
        }
    }
}

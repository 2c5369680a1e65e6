using UnityEngine;

/// <summary>
/// Takes the cost and unlocks the item chosen by PayButton, then saves and reloads.
/// </summary>
public class GalleryConfirmButton : MonoBehaviour
{
    public Player player;
    public ProxFase reload;

    private int valorPay;
    private int unlockItem;
    // Start is called before the first frame update
    void Start()
    {
        player.LoadPlayer();
    }

    public void OnConfirmClick() {
        // Nothing checks the balance here; PayButton only opens this panel when the coins cover
        // the price.
        player.coin = player.coin-valorPay; //desconto da plata
        //unlock no item
        player.UnlockGalleryItem(unlockItem);  

        player.SavePlayer();
        reload.onGalleryClick();
    }

    /// <summary>
    /// item is 1-based, as UnlockGalleryItem subtracts one.
    /// </summary>
    public void ChangeValors(int valor, int item) {
        this.valorPay = valor;
        this.unlockItem = item;
    }
}

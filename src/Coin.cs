/*
 * When a Player-tagged collider enters, the coin lowers the Special item's coin count, plays the
 * Coin sound, adds one coin to the player and shows the new total, spawns the effect and destroys
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coin : MonoBehaviour
{
    public GameObject collectEffect;

    public Special item;
    public Player player;
    public Text coinCounter;

    void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player")
        {
            item.coins--;
            FindObjectOfType<AudioManager>().Play("Coin");
            player.ChangeCoinCount(1);      //adicona o numero de coins no script player;
            Debug.Log("Moedas = " + player.coin);
            coinCounter.text = player.coin.ToString();
            Instantiate(collectEffect, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}

/*
 * Rolls the reward for a collected special item. Special sets isTaken, and on the next Update this
 * class draws a rarity and a percentage. It then either grants coins or unlocks a gallery item
 * chosen by the level's band, shows the matching panel and saves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class takeSpecialItem : MonoBehaviour
{
    public Player player;

    public GameObject coinPanel;
    public GameObject itemPanel;
    public Text coinText;

    public bool isTaken = false;
    
    int scene;
    int rdmRarity;
    int rdmSort;
    int rdmItem;
    int rdmCoin;
    
    void Start()
    {
        coinPanel.SetActive(false); 
        itemPanel.SetActive(false);
    }

    void Update()
    {
        if(isTaken){
            
            scene = SceneManager.GetActiveScene().buildIndex;
            // The level number is the build index minus 2, matching the level stored by Special.
            scene = scene - 2;

            //Código para sortear se a moeda ou o item vai cair
            rdmRarity = Random.Range(1, 4);
            // Integer Random.Range excludes its maximum, so rdmRarity is 1–3 and rdmSort is 1–100.
            rdmSort = Random.Range(1, 101);

            //Ítens raros
            if(rdmRarity == 1){
                //moeda
                if(rdmSort <= 70){
                    // Rarity 1 pays 5–10 coins on rolls 1–70, otherwise the item for its band: 1,
                    // 4 or 7.
                    rdmCoin = Random.Range(5, 11);
                    earnCoins(rdmCoin);
                } else if (rdmSort > 70){
                     // Bands are levels 1–5, 6–10 and 11–15; outside them no item is given.
                     if(scene >= 1 && scene <= 5){
                    rdmItem = 1;
                    earnItem(rdmItem);
                }
                 else if(scene >= 6 && scene <= 10){
                    rdmItem = 4;
                    earnItem(rdmItem);
                }
                 else if(scene >= 11 && scene <= 15){
                    rdmItem = 7;
                    earnItem(rdmItem);
                }
                }
                
            }

            //Ítens comuns
            if(rdmRarity == 2){
                
                //moeda
                if(rdmSort <= 85){
                    // Rarity 2 pays 15–25 coins on rolls 1–85, otherwise item 2, 5 or 8; level 7
                    // with roll 90 unlocks item 5.
                    rdmCoin = Random.Range(15, 26);
                    earnCoins(rdmCoin);
                } else if (rdmSort > 85){
                    if(scene >= 1 && scene <= 5){
                    rdmItem = 2;
                    earnItem(rdmItem);
                }
                 else if(scene >= 6 && scene <= 10){
                    rdmItem = 5;
                    earnItem(rdmItem);
                }
                 else if(scene >= 11 && scene <= 15){
                    rdmItem = 8;
                    earnItem(rdmItem);
                }
                }
            }

            //Ítens super raros
            if(rdmRarity == 3){

                //moeda
                if(rdmSort <= 95){
                    // Rarity 3 pays 25–50 coins on rolls 1–95, otherwise item 3, 6 or 9.
                    rdmCoin = Random.Range(25, 51);
                    earnCoins(rdmCoin);
                } else if (rdmSort > 95){
                    if(scene >= 1 && scene <= 5){
                    rdmItem = 3;
                    earnItem(rdmItem);
                }
                 else if(scene >= 6 && scene <= 10){
                    rdmItem = 6;
                    earnItem(rdmItem);
                }
                 else if(scene >= 11 && scene <= 15){
                    rdmItem = 9;
                    earnItem(rdmItem);
                }
                }
            }
            
            // Clearing the flag makes each pickup roll only once.
            isTaken = false;
        }
    }

    public void earnCoins(int coins){
        coinPanel.SetActive(true);
        coinText.text = coins.ToString();
        player.ChangeCoinCount(coins);
        player.SavePlayer();
    }

    public void earnItem(int item){
        itemPanel.SetActive(true);
        player.UnlockGalleryItem(item);
        player.SavePlayer();
    }

}

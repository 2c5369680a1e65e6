/*
 * Handles the level's goal pickup. When the player touches it, it plays a clap, flags the
 * special-item reward and the incubator, and records level progress. It then either reveals the
 * next button or, after two seconds, moves on through ProxFase.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Special : MonoBehaviour
{
    public GameObject next;
    private Animator nextAnim;
    public GameObject player;
    public GameObject collectEffect;
    public ProxFase proxFase;
    public Player save;
    public takeSpecialItem item;
    public IncubatorHandler incubator;
    public SpriteRenderer render;
    public float coins = 3f;

    void Start()
    {
        // Toggling the player object off and on runs its components' OnDisable and OnEnable once
        // at scene start.
        player.SetActive(false);
        player.SetActive(true);
        nextAnim = next.GetComponent<Animator>();
        coins = 3f;   
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.tag == "Player"){

            FindObjectOfType<AudioManager>().Play("Clap");
            item.isTaken = true;
            incubator.isHatching = true;

            // Disabling the collider stops a second contact from repeating the reward.
            GetComponent<BoxCollider2D>().enabled = false;

            // The level number is the build index minus 2 and is only ever raised; index 7 stores
            // level 5 only if the saved level is below 5.
            if(save.level < SceneManager.GetActiveScene().buildIndex -2) {
                save.ChangeLevelCount(SceneManager.GetActiveScene().buildIndex -2);
                save.SavePlayer();
                Debug.Log("Level: " + save.level);
            }

            if(coins > 0){
                nextAnim.SetTrigger("isActive");
                Instantiate(collectEffect, transform.position, Quaternion.identity);
                Destroy(gameObject);
            } else {
                
                Instantiate(collectEffect, transform.position, Quaternion.identity);
                StartCoroutine(Wait());
            }
        }
    }

     IEnumerator Wait(){
                Instantiate(collectEffect, transform.position, Quaternion.identity);
                render.enabled = false;
                yield return new WaitForSeconds(2);
                proxFase.onClick();
            
    }

}

/*
 * Loads scenes by build index behind a transition. Each click handler picks an index and starts
 * the shared SceneToLoad coroutine, which fires the animator's "end" trigger, waits one second and
 * then loads the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ProxFase : MonoBehaviour
{   
    public Animator transitionAnim;
    public int sceneNumber;

    public void onClick(){
        StartCoroutine(SceneToLoad(sceneNumber));
    }

    public void onMenuClick(){
        StartCoroutine(SceneToLoad(0));
    }

    public void onConfigClick(){
        StartCoroutine(SceneToLoad(1));
    }

    public void onGalleryClick(){
        StartCoroutine(SceneToLoad(2));
    }

    /// <summary>
    /// At build index 17 the next scene wraps back to index 3; any other index advances by one, so
    /// 5 goes to 6.
    /// </summary>
    public void onNextClick(){

            int sceneIndex = SceneManager.GetActiveScene().buildIndex;

        if(sceneIndex == 17){
            StartCoroutine(SceneToLoad(3));

        } else {
            //vai pra próxima fase na próxima cena
            StartCoroutine(SceneToLoad(sceneIndex + 1));
        }
    }

    public void onMundoClick(){
        StartCoroutine(SceneToLoad(18));
    }

    public void onAsk (int cena){
        StartCoroutine(SceneToLoad(cena));
    }

    IEnumerator SceneToLoad(int numCena){
        transitionAnim.SetTrigger("end");
        // WaitForSeconds runs on scaled time, so restoring a time scale of 1 lets the wait finish
        // even if the game was paused at 0.
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(numCena);
    }
}

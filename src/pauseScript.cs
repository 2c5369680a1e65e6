using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause panel: one button pauses, another resumes, each by Time.timeScale.
/// </summary>
public class pauseScript : MonoBehaviour
{
    public GameObject painel;
    public Button pausar;
    public Button continuar;
    public bool isPause = false;

    // Start is called before the first frame update
    void Start()
    {
        Button btnCont = continuar.GetComponent<Button>();
        btnCont.onClick.AddListener(OnContinuarClick);  //ADICIONAR FUNCAO AO BOTAO

        Button btnPause = pausar.GetComponent<Button>();
        btnPause.onClick.AddListener(OnPausarClick);  //ADICIONAR FUNCAO AO BOTAO

        // isPause holds the next panel state, not whether the game is paused.
        isPause = true; //NÃO ESTAR PAUSADO;
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    /// <summary>
    /// Resume and pause each flip isPause and the pause button, so they must alternate to stay in
    /// step.
    /// </summary>
    void OnContinuarClick()
    {
        Time.timeScale = 1;
        painel.SetActive(isPause);
        isPause = !isPause;
        pausar.interactable = !pausar.interactable;
    }

    void OnPausarClick()
    {
        Time.timeScale = 0;
        painel.SetActive(isPause);
        isPause = !isPause;
        pausar.interactable = !pausar.interactable;
    }
}

/*
 * Runs a world-select menu for STAND-UP, PACMAN and TETRIS, each with five stage buttons. The
 * world-name text is the only state. Next and previous compare it to choose the neighbouring
 * world, then swap the background sprite and relabel the buttons 1-5, 6-10 or 11-15. OnClick reads
 * a button's label and asks ProxFase to load that stage's scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuMundoScript : MonoBehaviour
{
    public ProxFase fase;
    public Button anterior;
    public Button proximo;
    public Text nomeMundo;
    public Button faseUm;
    public Button faseDois;
    public Button faseTres;
    public Button faseQuatro;
    public Button faseCinco;
    public Image fundo;
    public Sprite m1;
    public Sprite m2;
    public Sprite m3;
    private Text textoUm;
    private Text textoDois;
    private Text textoTres;
    private Text textoQuatro;
    private Text textoCinco;
    private Image selecionarFundo;

    /// <summary>
    /// Starts in the STAND-UP state. The handlers match only the three exact names, so any other
    /// text would make clicks do nothing.
    /// </summary>
    void Start() {
        this.nomeMundo.text = "STAND-UP";
        // fundo is already an Image; this fetches the Image on the same GameObject.
        selecionarFundo = fundo.GetComponent<Image>();
        selecionarFundo.sprite = m1;
        textoUm = faseUm.GetComponentInChildren<Text>();
        textoDois = faseDois.GetComponentInChildren<Text>();
        textoTres = faseTres.GetComponentInChildren<Text>();
        textoQuatro = faseQuatro.GetComponentInChildren<Text>();
        textoCinco = faseCinco.GetComponentInChildren<Text>();
        textoUm.text = "1";
        textoDois.text= "2";
        textoTres.text = "3";
        textoQuatro.text = "4";
        textoCinco.text = "5";
    }

    /// <summary>
    /// Cycles forward STAND-UP, PACMAN, TETRIS and back to STAND-UP, swapping the background sprite
    /// and renumbering all five labels.
    /// </summary>
    public void OnProximoClick(){
        if(this.nomeMundo.text == "STAND-UP"){
            this.nomeMundo.text = "PACMAN";
            selecionarFundo.sprite = m2;
            textoUm.text = "6";
            textoDois.text= "7";
            textoTres.text = "8";
            textoQuatro.text = "9";
            textoCinco.text = "10";
        }
        else if (this.nomeMundo.text == "PACMAN") {
            this.nomeMundo.text = "TETRIS";
            selecionarFundo.sprite = m3;
            textoUm.text = "11";
            textoDois.text= "12";
            textoTres.text = "13";
            textoQuatro.text = "14";
            textoCinco.text = "15";
        }
        else if (this.nomeMundo.text == "TETRIS") {
            this.nomeMundo.text = "STAND-UP";
            selecionarFundo.sprite = m1;
            textoUm.text = "1";
            textoDois.text= "2";
            textoTres.text = "3";
            textoQuatro.text = "4";
            textoCinco.text = "5";
        }
    }

    /// <summary>
    /// Same cycle in reverse: TETRIS to PACMAN, STAND-UP to TETRIS, PACMAN to STAND-UP.
    /// </summary>
    public void OnAnteriorClick(){
        if(this.nomeMundo.text == "TETRIS") {
            this.nomeMundo.text = "PACMAN";
            selecionarFundo.sprite = m2;
            textoUm.text = "6";
            textoDois.text= "7";
            textoTres.text = "8";
            textoQuatro.text = "9";
            textoCinco.text = "10";
        }
        else if (this.nomeMundo.text == "STAND-UP") {
            this.nomeMundo.text = "TETRIS";
            selecionarFundo.sprite = m3;
            textoUm.text = "11";
            textoDois.text= "12";
            textoTres.text = "13";
            textoQuatro.text = "14";
            textoCinco.text = "15";
        }
        else if (this.nomeMundo.text == "PACMAN") {
            this.nomeMundo.text = "STAND-UP";
            selecionarFundo.sprite = m1;
            textoUm.text = "1";
            textoDois.text= "2";
            textoTres.text = "3";
            textoQuatro.text = "4";
            textoCinco.text = "5";
        }
    }

    public void OnClick(Button button) {
        // int.Parse throws FormatException if the label is not a whole number.
        int resultado = int.Parse(button.GetComponentInChildren<Text>().text);
        // Labels 1 to 15 become build indices 3 to 17; for example, label 8 gives 10, the reverse
        // of Incubating's minus 2.
        resultado += 2;
        fase.onAsk(resultado);
    }
}

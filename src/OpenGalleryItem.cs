/*
 * Shows a gallery item in a detail box. Start fills nine names and captions. OnGalleryItemClick
 * takes a 1-based item number and sets the box's sprite, name and caption from index item minus 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenGalleryItem : MonoBehaviour
{
    public Image imageBox;
    public Sprite[] imageItem = new Sprite[9];

    public Text itemName;
    public Text itemPun;

    private string[] listaNomes = new string[9];
    private string[] listaPiadas = new string[9];

    // Start is called before the first frame update
    void Start()
    {
        // Index i holds item i+1, the same 1-based numbering PayButton and
        // Player.UnlockGalleryItem use.
        listaNomes[0] = "MICRO-FONE";
        listaPiadas[0] = "PARA PIADAS DE 'BAIXO' NÍVEL =D";

        listaNomes[1] = "PUM ENSACADO";
        listaPiadas[1] = "ESTOCAR VENTO É COISA DO PASSADO!!";

        listaNomes[2] = "LIVRO DE PIADAS";
        listaPiadas[2] = "NEM SEMPRE ESTUDAR É SEM GRAÇA!?!";

        listaNomes[3] = "RUN BERRY";
        listaPiadas[3] = "ESSA PIADA COM CERTEZA É A CEREJA DO BOLO!";

        listaNomes[4] = "CUBORANGO";
        listaPiadas[4] = "INGREDIENTE PRO SHAKE 8-BITS PERFEITO!";

        listaNomes[5] = "GÁS-PARZINHO";
        listaPiadas[5] = "É ASSUSTADOR QUANDO DOIS PUNS SE ENCONTRAM";

        listaNomes[6] = "FAZ SENTIDO";
        listaPiadas[6] = "AGORA TODAS AS PEÇAS SE ENCAIXAM!!";

        listaNomes[7] = "???";
        listaPiadas[7] = "ONDE EU COLOCO ISSO?!?!";

        listaNomes[8] = "GOD-MODE";
        listaPiadas[8] = "NÍVEL 'PEDREIRO CONSTRUINDO MURO' ATIVADO!!";
    }

    public void OnGalleryItemClick(int item) {
        // item must be 1 to 9; 0 or 10 throws IndexOutOfRangeException. A call before Start sets
        // null text.
        imageBox.sprite = imageItem[item-1];
        itemName.text = listaNomes[item-1];
        itemPun.text = listaPiadas[item-1];
    }
}

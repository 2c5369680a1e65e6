using UnityEngine;
using UnityEditor;

public class QuitButton : MonoBehaviour
{
    public void Quit ()
    {
        EditorApplication.isPlaying = false;
    }
}

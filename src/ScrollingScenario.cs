using UnityEngine;

public class ScrollingScenario : MonoBehaviour
{
    public float vel = 0.1f;
    public Renderer quad;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Scaling by deltaTime makes vel mean texture offset per second, independent of frame
        // rate.
        Vector2 offset = new Vector2(vel * Time.deltaTime, 0);

        quad.material.mainTextureOffset += offset;
    }
}

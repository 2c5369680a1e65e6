using UnityEngine;

/// <summary>
/// Line from origin to destination; the start is set once, only the end follows each frame.
/// </summary>
public class DrawLine : MonoBehaviour
{
    private LineRenderer lineRenderer;
    public Transform origin;
    public Transform destination;

    // Start is called before the first frame update
    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, origin.position);
        lineRenderer.startWidth = 0.3f;
        lineRenderer.endWidth = 0.2f;
    }

    // Update is called once per frame
    void Update()
    {
        lineRenderer.SetPosition(1, destination.position);   
    }
}

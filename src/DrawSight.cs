/*
 * Draws a line to destination from an origin that, each frame, is moved to destination reflected
 * through the point (0, -6.09).
 */
using UnityEngine;

public class DrawSight : MonoBehaviour
{
    private LineRenderer lineRenderer;
    public Transform origin;
    public Transform destination;

    void Start()
    {
        lineRenderer = GetComponent<LineRenderer>();
        lineRenderer.SetPosition(0, origin.position);
        lineRenderer.startWidth = 0.05f;
        lineRenderer.endWidth = 0.3f;
    }

    void Update()
    {
        // Example: destination (1, -5) gives origin (-1, -12.18 + 5) = (-1, -7.18).
        origin.position = new Vector3((-destination.position.x), 
            (-6.09f + -(destination.position.y + 6.09f)), origin.position.z);   //calculo pra bater direitinho no plano cartesiano
        lineRenderer.SetPosition(0, origin.position);
        lineRenderer.SetPosition(1, destination.position);
    }
}

/*
 * Sets the main camera's orthographic size once at load from the screen's height-to-width ratio.
 */
using UnityEngine;

public class DynamicCamera : MonoBehaviour
{
    public float orthoSizeNeeded = 5f;
    public float ratioNedded = 1.77f;
    void Awake()
    {
        float currentRatio = (float)Screen.height / Screen.width;

        // Example: 1080 by 2400 gives a ratio of 2.22, and 5 + 5 × 0.45 / 2 ≈ 6.13.
        Camera.main.orthographicSize = orthoSizeNeeded+orthoSizeNeeded * (currentRatio - ratioNedded) / 2f;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

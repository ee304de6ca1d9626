/*
 * Caps the frame rate at target, and reapplies it every frame if it has changed.
 */
using UnityEngine;

public class FPSTarget : MonoBehaviour
{
    public int target = 30;

    void Awake()
    {
        // Vsync must be off, or Unity ignores targetFrameRate.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = target;
    }

    void Update()
    {
        if (Application.targetFrameRate != target)
        {
            Application.targetFrameRate = target;
        }
        Debug.Log("FPS rate: " + Application.targetFrameRate);
    }
}

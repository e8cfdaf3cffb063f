using UnityEngine;

/// <summary>
/// Индикатор FPS.
/// </summary>
public class FPSIndicator : MonoBehaviour
{
    public static void InitializeVSync()
    {
        QualitySettings.vSyncCount = 1;
    }
}

/*
 * Saves and reads the chosen GamepadController control mode as an int under one PlayerPrefs key. A
 * mode that was never saved reads back as ControllMode.None.
 */
using UnityEngine;

/// <summary>
/// Окно настроек; режим управления хранится в PlayerPrefs.
/// </summary>
public class SettingsPopup : MonoBehaviour
{
    private const string PlayerPrefs_ControlMode = "control_mode";

    public static GamepadController.ControllMode GetSavedControlMode()
    {
        return (GamepadController.ControllMode)PlayerPrefs.GetInt(PlayerPrefs_ControlMode, (int)GamepadController.ControllMode.None);
    }

    public static void SaveControlMode(GamepadController.ControllMode mode)
    {
        PlayerPrefs.SetInt(PlayerPrefs_ControlMode, (int)mode);
    }
}

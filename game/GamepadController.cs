using UnityEngine;

/// <summary>
/// Управление героем.
/// </summary>
public class GamepadController : MonoBehaviour
{
    /// <summary>
    /// 0 - слайд, 1 - коммандпад; None - режим еще не выбран.
    /// </summary>
    public enum ControllMode
    {
        Slide = 0,
        Commandpad = 1,
        None
    }
}

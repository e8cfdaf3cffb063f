using UnityEngine;

/// <summary>
/// MonoBehaviour with checks of the properties that must be set in the editor
/// </summary>
public class MonoBehaviourExt : MonoBehaviour
{
  /// <summary>
  /// logs an error naming the property when it is not set, returns whether it is set
  /// </summary>
  protected bool CheckProperty(Object property, string name)
  {
    if (property)
    {
      return true;
    }

    Debug.LogError(GetType().Name + ": property '" + name + "' is not set!");
    return false;
  }
}

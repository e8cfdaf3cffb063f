/*
 * Empty MonoBehaviour base with a virtual Awake for subclasses to override.
 */
using UnityEngine;
public class BaseEffectsHolder : MonoBehaviour 
{
  #region unity methods
  protected virtual void Awake()
  {
  }
  #endregion unity methods
}

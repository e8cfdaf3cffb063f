// Stand-in for the ad service (not the service itself): there is no ad network here, so Init only
// logs that no ads will be shown.
using UnityEngine;

public class Advertisements : MonoBehaviour
{
    public enum RewardType
    {
        Energy,
        Boost
    }

    public void Init()
    {
        Debug.Log("Advertisements: stand-in initialized, no ad network here");
    }
}

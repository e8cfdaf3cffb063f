// Stand-in for the NGUI UI kit (not the kit itself): the two widgets the game's scripts set.
// Nothing is drawn; each keeps the value it was given.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public float value;
}

public class UILabel : MonoBehaviour
{
    public string text;
}

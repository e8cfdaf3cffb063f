using System;
using UnityEngine;

[Serializable]
public class CT01_StopCAM : MonoBehaviour
{
	public CT01_StopCAM()
	{
		// Starts true, so the first click stops the animation.
		myCheck = true;
	}

	public bool myCheck;

	public Animation camAnim;

	public virtual bool OnMouseDown()
	{
		var isPlaying = true;
		if (myCheck == isPlaying)
		{
			camAnim.animation.Stop();
			myCheck = false;
		}
		else if (myCheck == false)
		{
			camAnim.animation.Play();
			myCheck = true;
		}

		// Returns the new state.
		return myCheck;
	}

	public virtual void Main()
	{
	}
}

/*
 * Each mouse click on this object toggles camAnim between stopped and playing.
 */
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
		if (myCheck)
		{
			camAnim.Stop();
			myCheck = false;
		}
		else
		{
			camAnim.Play();
			myCheck = true;
		}

		return myCheck;
	}

	public virtual void Main()
	{
	}
}

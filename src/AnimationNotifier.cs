using UnityEngine;

public class AnimationNotifier : MonoBehaviour
{
	public bool animationEnded;
	/// <summary>
	/// IsAnimationEnded reports true once this has run.
	/// </summary>
	public void OnAnimationEnd()
	{
		animationEnded = true;
	}


public void StartAnimation(string animationName)
	{
		GetComponent<Animator>().SetTrigger(animationName);
	}

	public bool IsAnimationEnded()
	{
		return animationEnded;
	}
}

/*
 * Each public Start method invokes one of four inspector-assigned UnityEvents, so anything able to
 * call a method without arguments can trigger the wired responses. The last StartGameAnimation to
 * wake becomes the shared instance.
 */
using UnityEngine;
using UnityEngine.Events;


public class StartGameAnimation : MonoBehaviour {

	private static StartGameAnimation _instance;

	public static StartGameAnimation instance {
		get{ return _instance; }
	}

    public Animator bRAnimFirs;

    public Animator bRAnimSecc;

    public Animator playerAnim;


    public UnityEvent firstEvent;
    public UnityEvent seccEvent;
    public UnityEvent thirdEvent;
    public UnityEvent resetAnimation;

    void Awake()
    {
        _instance = this;
    }

    public void StartFirstEvent()
    {
        firstEvent.Invoke();
    }

    public void StartSeccondEvent()
    {
        seccEvent.Invoke();
    }

    public void StartThirdEvent()
    {
        thirdEvent.Invoke();
    }

    public void StartResetAnimation()
    {
        resetAnimation.Invoke();
    }

}

/*
 * Gives UI events two actions: deactivate this object, or invoke the OnSuccess event set in the
 * Inspector.
 */
using UnityEngine;
using UnityEngine.Events;

public class PopupOff : MonoBehaviour {

    public UnityEvent OnSuccess;

	public void OffGameObject()
    { 
        gameObject.SetActive(false);
    }

    public void StartEvent()
    {
        OnSuccess.Invoke();
    }
}

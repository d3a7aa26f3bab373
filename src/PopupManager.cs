/*
 * In Awake, maps each direct child GameObject by its name. ShowPopup activates the child with the
 * name it is given. Two children with the same name make Awake throw, and an unknown name makes
 * ShowPopup throw KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopupManager : MonoBehaviour {

    static PopupManager _instance;

    public Dictionary<string, GameObject> dictionary = new Dictionary<string,GameObject>();

    static PopupManager instance
    {
        get
        {
            return _instance;
        }
    }

  

        void Awake()
    {
         _instance = this;

        for(int i = 0; i < transform.childCount; i++)
        {
            dictionary.Add(transform.GetChild(i).name, transform.GetChild(i).gameObject);
        }
    }
    
	public void ShowPopup(string popupName)
    {

        dictionary[popupName].SetActive(true);
    }
}

/*
 * Opens a fixed website in the platform browser when OpenTheCyroNia is called.
 */
using UnityEngine;

public class LinkToCyroNia : MonoBehaviour
{
    public void OpenTheCyroNia()
    {
        Application.OpenURL("http://cyronia.com/");
    }
}

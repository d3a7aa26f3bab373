using UnityEngine;

public class SkinElem : MonoBehaviour
{

    public Sprite[] sprites;

    void Start()
    {
        // Loads every sprite found under Resources/Sprites.
        sprites = Resources.LoadAll<Sprite>("Sprites");
    }
    // Update is called once per frame
    void Update()
    {

    }
}

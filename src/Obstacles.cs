/*
 * Holds an integer width and height set in the Inspector. It has no behaviour of its own.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    public int width;
    public int height;
}

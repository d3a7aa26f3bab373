/*
 * Measures in Start the horizontal distance between the sender and receiver and keeps it in
 * sendDistance. For example, x 5 and x 45 give 40.
 */
using UnityEngine;

public class PlayerTeleporter : MonoBehaviour
{ 
	public Transform sender;
	public Transform receiver;

    public float sendDistance;

    void Start()
    {
        sendDistance = Mathf.Abs(sender.position.x - receiver.position.x);
    }
}

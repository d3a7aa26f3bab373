/*
 * Moves a pooled missile left once the player comes within vision of it, and returns it to the
 * Obstacle pool once the player is more than vision past it. The flags are reset on enable, so a
 * reused missile waits again.
 */
using UnityEngine;

public class MissileController : MonoBehaviour 
{
    public float speed;
    public float vision;

    Pool pool;

    Transform player;

    bool utilize;
    bool move;

    private void OnEnable()
    {
        pool = PoolManager.GetPoolByName("Obstacle");
        player = PlayerController.instance.GetComponent<Transform>();

        utilize = false;
        move = false;
    }

    void Update()
    {
        // For example, with vision 10 and the missile at x 50, it starts moving once the player
        // passes x 40. Because the missile keeps moving left, the return point at x + vision moves
        // toward the player as well.
        if(player.position.x>transform.position.x - vision)
        {
            move = true;
        }

        if (player.position.x > transform.position.x + vision)
        {
            utilize = true;
        }

        if(move)
        {
            transform.position += Vector3.left * speed * Time.deltaTime;
        }

        if(utilize)
        {
            pool.ReturnToPool(transform);
        }
    }
}

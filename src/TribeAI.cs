using UnityEngine;

/// <summary>
/// Enemy that turns toward the player under 30 units, runs toward them between 3 and 28, and shoots
/// under 3.
/// </summary>
public class TribeAI: MonoBehaviour
{
 
    public Transform player;
    public float playerDistance;
    public float rotationDamping;
    public float moveSpeed;
    public Gun gun;
    /// <summary>
    /// Static, so one flag is shared by every instance; once false, every enemy stops acting.
    /// </summary>
    public static bool isPlayerAlive = true;
	// Use this for initialization
	void Start ()
    {

    }
	
	// Update is called once per frame
	void Update ()
    {
	    if(isPlayerAlive)
        {
            //set the distance between the player and the enemy ai
            playerDistance = Vector3.Distance(player.position, transform.position);
            // Turning starts at 30 but moving only at 28, so enemies face the player slightly
            // before they chase.
            if (playerDistance < 30.0)
            {
                lookAtPlayer(); //focus on the player
            }
            if (playerDistance < 28)
            {
                if (playerDistance > 3)
                {
                    chase();
                } else if (playerDistance < 3)
                {
                    attack();
                }

            } 
        }
	}

    void lookAtPlayer()
    {
        Quaternion rotation = Quaternion.LookRotation(player.position - transform.position);
        // The Slerp fraction is deltaTime times rotationDamping, so at 60 fps with damping 2 each
        // frame turns about 3% of the remaining angle.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
    }

    void chase()
    {
        GetComponent<Animation>().Play("Run");
        // Translate is in local space, so the enemy moves along its own facing, which lookAtPlayer
        // has already turned toward the player.
        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);
    }
    void attack()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            GetComponent<Animation>().Play("Attack"); //if raycast hits something, play the attack anim
        }
        // hit stays default when the ray misses, so the null collider check keeps the tag read
        // from failing.
        if (hit.collider != null && hit.collider.gameObject.tag == "Player")
        {
            gun.Shoot();
        }
    }
}

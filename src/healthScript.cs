using UnityEngine;

public class healthScript : MonoBehaviour
{
    public int health;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Zero or less health destroys the object.
        if(health <= 0)
        {
            TribeAI.isPlayerAlive = false;
            Destroy(gameObject); // Destroy (i.e tank has died)
        }
	}
}

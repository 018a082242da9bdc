using UnityEngine;

/// <summary>
/// Fires along its object's facing and takes damage off the health of whatever it hits.
/// </summary>
public class Gun : MonoBehaviour
{
    // make the damage a public value / adjustable within the editor
    public int damage;

    public void Shoot()
    {
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit))
        {
            healthScript health = hit.collider.GetComponent<healthScript>();
            if (health != null)
            {
                health.health -= damage;
            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Shows a short prompt a third of the way down the screen while within maxDistance of other.
/// </summary>
public class Charge: MonoBehaviour
{

    /// <summary>
    /// Not read here; the distance lives in a local inside OnGUI.
    /// </summary>
    public float dist;
    // make the distance a public value / adjustable within the editor
    public float maxDistance;
    public Transform other;
    // width and height of the box modifier
    private float boxWidth = 200f;
    private float boxHeight = 30f;

    /// <summary>
    /// Unlike the other hint boxes, the top edge is Screen.height / 3, so on a 1080 high screen the
    /// box sits at y 360, not at the bottom.
    /// </summary>
    void OnGUI()
    {
        // if there is another object to check the distance from
        if (other)
        {
            // get the distance using the same methods as last time
            float distance = Vector3.Distance(other.position, transform.position);
            // if the distance is less than the one we set
            if(distance < maxDistance ) 
            {
                // create a box in the users screen which is nicely centered this time
                // a much nicer way of doing this rather than harcoding it
                GUI.Box( new Rect( Screen.width / 2 - boxWidth / 2, Screen.height / 3, boxWidth, boxHeight ), "Charge! Kill the Reds!" );
            
            }
        }
    }
}

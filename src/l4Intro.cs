using UnityEngine;

/// <summary>
/// Bottom centred hint box shown while within maxDistance of other.
/// </summary>
public class l4Intro : MonoBehaviour
{
    /// <summary>
    /// Not read here; OnGUI keeps the distance in a local.
    /// </summary>
    public float dist;
    // make the distance a public value / adjustable within the editor
    public float maxDistance;
    public Transform other;
    // width and height of the box modifier
    private float boxWidth = 800f;
    private float boxHeight = 80f;

    /// <summary>
    /// The comparison is strict, so at exactly maxDistance nothing is drawn, and with maxDistance
    /// at zero the box never shows.
    /// </summary>
    void OnGUI()
    {
        // if there is another object to check the distance from
        if (other)
        {
            // get the distance using the same methods as last time
            float distance = Vector3.Distance(other.position, transform.position);
            // if the distance is less than the one we set
            if (distance < maxDistance)
            {
                // create a box in the users screen which is nicely centered this time
                // a much nicer way of doing this rather than harcoding it
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>The Blues have attacked the city! \n Clear this area of tanks before heading in on foot!</size>");

            }
        }
    }
}

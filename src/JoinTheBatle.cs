using UnityEngine;

/// <summary>
/// Bottom centred hint box shown while within maxDistance of other.
/// </summary>
public class JoinTheBatle : MonoBehaviour
{

    /// <summary>
    /// Not read here; OnGUI uses its own local distance.
    /// </summary>
    public float dist;
    // make the distance a public value / adjustable within the editor
    public float maxDistance;
    public Transform other;
    // width and height of the box modifier
    private float boxWidth = 820f;
    private float boxHeight = 90f;

    /// <summary>
    /// Screen.height - boxHeight puts the box's bottom edge on the screen's bottom edge. On a
    /// 1080 high screen it is y 990 to 1080.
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
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>Nice of you to join the war Red! \n The darn Blue's have attacked our line! Take them out!</size>");

            }
        }
    }
}

using UnityEngine;

/// <summary>
/// Shows a mission hint box at the bottom centre of the screen while this object is within
/// maxDistance of other. With boxWidth 800 on a 1920 wide screen, x is 960 - 400 = 560.
/// </summary>
public class combat: MonoBehaviour
{
    /// <summary>
    /// Not read here; the distance is recomputed each OnGUI call into a local.
    /// </summary>
    public float dist;
    // make the distance a public value / adjustable within the editor
    public float maxDistance;
    public Transform other;
    // width and height of the box modifier
    private float boxWidth = 800f;
    private float boxHeight = 80f;

    /// <summary>
    /// OnGUI can run several times a frame, so the distance check and box are redone on each call.
    /// </summary>
    void OnGUI()
    {
        // if there is another object to check the distance from
        if (other)
        {
            // get the distance using the same methods as last time
            float distance = Vector3.Distance(other.position, transform.position);
            // if the distance is less than the one we set
            if (distance < maxDistance )
            {
                // create a box in the users screen which is nicely centered this time
                // a much nicer way of doing this rather than harcoding it
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>Past these barrels are enemy tanks! \n Shoot through the barrels and be ready for combat!</size>");

            }
        }
    }
}

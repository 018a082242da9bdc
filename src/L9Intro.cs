/*
 * Shows a message box at the bottom of the screen whenever the linked transform comes nearer than
 * maxDistance.
 */
using UnityEngine;

public class L9Intro : MonoBehaviour
{
    public float dist;
    public float maxDistance;
    public Transform other;

    private float boxWidth = 600f;
    private float boxHeight = 80f;

    void OnGUI()
    {
        if (other)
        {
            float distance = Vector3.Distance(other.position, transform.position);
            if (distance < maxDistance)
            {
                // The size tag enlarges the text, and the newline splits it into two lines.
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>Blue Commander has survived! \n Kill him and his guard!</size>");

            }
        }
    }
}

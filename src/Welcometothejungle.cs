/*
 * Draws a bottom-centred message box while the linked transform is within maxDistance.
 */
using UnityEngine;

public class Welcometothejungle : MonoBehaviour
{
    public float dist;
    public float maxDistance;
    public Transform other;

    private float boxWidth = 810f;
    private float boxHeight = 80f;

    void OnGUI()
    {
        if (other)
        {
            float distance = Vector3.Distance(other.position, transform.position);
            if (distance < maxDistance)
            {
                // Screen.height - 80 pins the box to the bottom edge, so it spans y 1000 to 1080
                // on a 1080-high screen.
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>Welcome to the jungle! \n Blues are everywhere! Fight your way to the safehouse! </size>");

            }
        }
    }
}

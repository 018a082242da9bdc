/*
 * Draws a bottom-centred message box while the linked transform is within maxDistance of this
 * object.
 */
using UnityEngine;

public class L8intro : MonoBehaviour
{

    public float dist;
    public float maxDistance;
    public Transform other;

    private float boxWidth = 620f;
    private float boxHeight = 80f;

    void OnGUI()
    {
        if (other)
        {
            float distance = Vector3.Distance(other.position, transform.position);
            if (distance < maxDistance)
            {
                // With width 620 on a 1920-wide screen, x = 960 - 310 = 650.
                GUI.Box(new Rect(Screen.width / 2 - boxWidth / 2, Screen.height - boxHeight, boxWidth, boxHeight), "<size=32>Intel says Blue Commander is in this town! \n Find him and destroy him!</size>");

            }
        }
    }
}

/*
 * Keeps the rigidbody weightless and pinned under the mouse, 50 pixels below the top of the
 * screen, until a left click turns gravity on and drops it.
 */
using UnityEngine;

public class turnoffkinematic : MonoBehaviour
{
    public bool left;
    public Vector3 target;
    public Camera cam;
    public float step;
    public float distance;

    public float speed = 0.5f;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<Rigidbody>().useGravity = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The gravity flag doubles as the "held" state, and this file never turns it off again, so
        // following stops after the first click.
        if (!GetComponent<Rigidbody>().useGravity)
        {
            Vector2 mousePos = new Vector2();

            mousePos.x = Input.mousePosition.x;
            // Clamping keeps the object on screen: a mouse x of -20 becomes 0.
            if (mousePos.x < 0)
            {
                mousePos.x = 0;
            }
           if (mousePos.x > Screen.width)
            {
                mousePos.x = Screen.width;
            }
            mousePos.y = Input.mousePosition.y;
            // The z value of 8 is the distance in front of the camera, in world units.
            transform.position = cam.ScreenToWorldPoint(new Vector3(mousePos.x, Screen.height - 50, 8f));
        }

        if (Input.GetMouseButton(0))
        {
            GetComponent<Rigidbody>().useGravity = true;
        }

    }
}

using UnityEngine;
using UnityEngine.UI;

public class collisionAdd : MonoBehaviour
{
    public socratesMakesTextChange soc;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Every collision advances the step, whatever the other object is.
    /// </summary>
    void OnCollisionEnter(Collision collision) {

        
        soc.i += 1;
        // Parks the colliding object at a fixed point and turns off its gravity so it hangs there
        // instead of falling again.
        collision.transform.position = new Vector3(0, 5.464668f, 8);
        collision.transform.GetComponent<Rigidbody>().useGravity = false;

    
    }


}

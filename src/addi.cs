using UnityEngine;
using UnityEngine.UI;

public class addi : MonoBehaviour
{

    
    public socratesMakesTextChange soc;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         
    }

    /// <summary>
    /// Advances the shared step counter by one; the text and animation update on the next frame.
    /// </summary>
    public void iAdd()
    {
        soc.i += 1;
    }

}

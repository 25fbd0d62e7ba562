/*
 * Button handlers that set soc's step counter, with playAgain going back to 0 and startGame going
 * to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class seti : MonoBehaviour
{

    public socratesMakesTextChange soc;

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
         
    }


    public void playAgain() {
        
        soc.i = 0;
    }

    public void startGame() {

        soc.i = 1;
    }

}

/*
 * Runs a step-based sequence driven by the integer i, which other scripts change. Every frame,
 * Update picks the text for the current step, shows or hides the start and play objects, swaps the
 * character sprite and copies the text into myText. A collision with an object tagged "hemlock"
 * jumps straight to step 20. At the end of each Update, the step is assigned to AnimatedStep,
 * which raises OnVariableChange only when the value changes. The handler subscribed in Start then
 * plays animations that match the new step.
 */
using UnityEngine;
using UnityEngine.UI;

public class socratesMakesTextChange : MonoBehaviour
{
    /// <summary>
    /// Current step. Update reads it every frame; 0 is the start screen, 1 to 18 are questions, 19
    /// quits, 20 is death. Anything else only logs, and the old text stays.
    /// </summary>
    public int i;
    public GameObject play;
    public GameObject startGame;
    public Sprite liveSprite;
    public Sprite deadSprite;

    
    public Text myText;
    /// <summary>
    /// Copied into myText every frame. Step 0 clears it, and steps that don't set it keep the
    /// previous text.
    /// </summary>
    public string socState = string.Empty;


    public GameObject mySprite;
    public GameObject animatorController;
    
    /// <summary>
    /// Handlers receive the step value that was just stored.
    /// </summary>
    public delegate void OnVariableChangeDelegate(int newVal);

    /// <summary>
    /// Last step passed to the handlers; AnimatedStep only raises the event when the value
    /// differs, so handlers run once per step change rather than every frame.
    /// </summary>
    int m_AnimatedStep;
    public int AnimatedStep
    {
        get
        {
            return m_AnimatedStep;
        }
        set
        {
            // Update assigns the same step on every frame, so this check keeps the event silent
            // until the step really changes. For example, if i stays at 3 for many frames, the
            // handlers run only once, when it first becomes 3.
            if (m_AnimatedStep == value)
                return;

            m_AnimatedStep = value;
            // Nothing is subscribed until Start runs, so the event can still be null here.
            if(OnVariableChange != null)
                OnVariableChange(m_AnimatedStep);

        }
    }

    public event OnVariableChangeDelegate OnVariableChange;


    void Start()
    {
        // Start runs once, so the handler is added once. Both m_AnimatedStep and i begin at 0, so
        // no event fires until i first moves away from 0.
        OnVariableChange += VariableChangeHandler;
    }

    // Update is called once per frame
    void Update()
    {
        
        switch(i) {
            
            // This case runs every frame while i is 0, which undoes the dead sprite and the
            // visible play object left behind by step 20.
            case 0:
            socState = string.Empty;
            startGame.SetActive(true);
            mySprite.GetComponent<SpriteRenderer>().sprite = liveSprite;
            mySprite.GetComponent<Animator>().Play("alive");

            play.SetActive(false);
        
            break;

            case 1:

            // Only step 1 hides the start object; later steps leave it as it is.
            startGame.SetActive(false);
            socState = "Socrates was accused of corrupting the youth of Athens. ";
            break;
            case 2:

            socState = "It is now time to poison him.";
        
            
            break;
            case 3:

            socState = "Click to drop the hemlock into Socrate’s mouth.";
            
            break;

            case 4:

            socState = "The difficulty increases. Yet you made the choice to avoid poisoning Socrates. Will you make the same choice again?\n.";
            
            break;

            case 5:

            socState = "If it gets harder to poison Socrates with each round, then is the choice to poison Socrates more tempting ?";
            
            break;

            case 6:

            socState = "When does poisoning Socrates become challenging enough to be rewarding?\n";
            
            break;

            case 7:

            socState = "When does it become difficult enough to become impossible? And if it is “impossible,”\n will you restart the game to kill Socrates when he was much easier to kill?\n";
            
            break;

            case 8:

            socState = "When does what was once treated for you as a Game over screen become a win screen? A sign of victory?\n";
            
            break;

            case 9:

            socState = "What if Socrates was going to poison someone else if he wasn’t poisoned? Would you be more incentivized to poison him?\n";
            
            break;

            case 10:

            socState = "Socrates is not real here. Perhaps you would choose differently. \n What if Socrates had killed 10 people. \n Though we both know they are virtual representations of people. \n";
            
            break;

            case 11:

            socState = "What if we now pretended Socrates had killed 10 real people? \n He’s the final boss. Would one poison him then? Once we kill him \n would we restart the game to see what happens if we don’t kill him? \n";
            
            break;

            case 12:

            socState = "Let’s revert backwards. Socrates is the hero. What if it was random if hemlock poison would kill Socrates or make him happy for \n the rest of his life? 50% 50%. Would it be worth it to give him the hemlock?\n";
            
            break;

            case 13:

            socState = "What if it was 40% poison?";
            
            break;

            case 14:

            socState = "What if it was 30% poison?";
            
            break;
            case 15:

            socState = "What if it was 20% poison?";
            
            break;
            case 16:

            socState = "What if it was 10% poison?";
            
            break;
            case 17:

            socState = "If Socrates doesn’t die, the youth of Athens will be permanently corrupted, \n and hundreds might die. Socrates is the most \n difficult he will ever be. Now choose!";
            
            break;
            case 18:

            socState = "What if killing Socrates ended the game, but if one didn’t poison Socrates, the game ended anyway? What would one choose then?\n";
            
            break;

            case 19:
            // This case sets no text, so myText keeps whatever socState held before.
            Application.Quit();
            break;

            case 20:

            socState = "Socrates took the hemlock, and so he died, not choosing to avoid his fate.";
            
            
            // Only the sprite and the play object change here; the die animation is started by
            // VariableChangeHandler once the step change is raised.
            mySprite.GetComponent<SpriteRenderer>().sprite = deadSprite;
            play.SetActive(true);
            
            break;
            default:
            print("Incorrect intelligence level.");
            break;
        }
        
        myText.text = socState;

        // Sets AnimatedStep last, so the animation change fires after that frame's text and
        // sprites are set.
        AnimatedStep = i;

    }


    /// <summary>
    /// A hemlock hit sets step 20 no matter which step is current. The hemlock is then moved to (0,
    /// 5.464668, 8) with gravity turned off, so it stays in place there.
    /// </summary>
    void OnCollisionEnter(Collision collision) {

        
        if(collision.transform.tag == "hemlock") {
            i = 20;

            collision.transform.position = new Vector3(0, 5.464668f, 8);
            collision.transform.GetComponent<Rigidbody>().useGravity = false;
            
        }

    }

    /// <summary>
    /// Plays the animatorController state named after the step number, so step 5 plays state "5".
    /// Steps 20 and 0 also play "die" or "alive" on the character.
    /// </summary>
    void VariableChangeHandler(int newVal)
    {
        
        animatorController.GetComponent<Animator>().Play(newVal.ToString());
        if(newVal == 20) {
            mySprite.GetComponent<Animator>().Play("die");
        }
        if(newVal == 0) {
            mySprite.GetComponent<Animator>().Play("alive");
        }
    }


}

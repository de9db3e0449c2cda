/*
 * Runs the match-setup selection screen: a three-way difficulty choice and a blue/red team choice,
 * each shown by sliding sprite buttons. Start opens both input locks, selects medium and blue, and
 * plays the entrance, in which the difficulty panel slides in and then starts the team panel. A
 * click on an unselected option starts tween coroutines that raise the new button, lower the old
 * one and shift others sideways, swaps sprites, records the new state at once and closes its lock,
 * which a timer reopens after 0.3 s. Clicks while locked, or on the option already chosen, do
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class MenuSeleccionScript : MonoBehaviour {

    /// <summary>
    /// True while difficulty clicks are accepted; a click clears it and changeStateDifficulty sets
    /// it back after 0.3 s, so the tweens of one click are not overlapped by the next.
    /// </summary>
    private bool semaforoDifficulty;
    /// <summary>
    /// The current difficulty, set by the click handlers as soon as the tweens start rather than
    /// when they finish.
    /// </summary>
    private DifficultState difficultState;
    /// <summary>
    /// off is never a selection: a move coroutine passes it to the chained second leg it starts, so
    /// that leg's end-of-move checks cannot match and start a third.
    /// </summary>
    enum DifficultState{
        easy,
        medium,
        difficult,
        off
    }

    public enum TeamState
    {
        blue,
        red
    }
    /// <summary>
    /// The selected team, starting blue; PulsarBotonRojo and PulsarBotonAzul flip it.
    /// </summary>
    private TeamState teamState;
    /// <summary>
    /// The team counterpart of semaforoDifficulty, reopened by changeStateTeam.
    /// </summary>
    private bool semaforoTeam;

    public int Buttonvelocity;
    public int ButtonTeamVelocity;

    public GameObject DifficultyButton;
    public GameObject TeamButton;

    public GameObject BottonMedium;
    public GameObject BottonDifficult;
    public GameObject BottonEasy;

    public GameObject RedButtonPulsado;
    public GameObject BlueButtonPulsado;

    /// <summary>
    /// The vertical offset between a raised (selected) and a lowered difficulty button; the next
    /// field is the sideways step used when the easy or difficult button changes slot.
    /// </summary>
    private float diferenciaAlturaBotonesDifficult =  48.9947f;
    private float diferenciaAnchoBotonesDifficult = 83.3249f;

    /// <summary>
    /// Pressed buttons are given posicionBotonTocado as their local z and released ones
    /// posicionNoBotonTocado, 0.4875 apart in depth.
    /// </summary>
    private float posicionBotonTocado = -290.6f;
    private float posicionNoBotonTocado = -290.1125f;


    /// <summary>
    /// Entrance of the difficulty panel: the factor grows by 7 per second, so the slide takes about
    /// 1/7 s (0.14 s), and once the target is reached exactly the team panel's entrance starts.
    /// </summary>
    private IEnumerator AppearCoroutineBotonDifficulty()
    {
        float factor = 0;
        Vector3 posicionInicial = DifficultyButton.transform.localPosition;
        Vector3 posicionFinal = new Vector3(-518.71f, 473.8571f, -289.3127f);


        while(!DifficultyButton.transform.localPosition.Equals(posicionFinal))
        {
            // At factor 1 the end itself, which the interpolation may miss by a rounding.
            DifficultyButton.transform.localPosition = factor < 1 ? Vector3.Lerp(posicionInicial,posicionFinal,factor) : posicionFinal;
            factor+= 7*Time.deltaTime;
            yield return 0;
        }

        // This starts the coroutine by its method name, so renaming AppearCoroutineBotonTeam
        // without changing this string stops the team panel from appearing, and the compiler
        // reports nothing.
        StartCoroutine("AppearCoroutineBotonTeam");
        
        
    }

    /// <summary>
    /// The same 7-per-second slide for the team panel; nothing follows it.
    /// </summary>
    private IEnumerator AppearCoroutineBotonTeam()
    {
        float factor = 0;
        Vector3 posicionInicial = TeamButton.transform.localPosition;
        Vector3 posicionFinal = new Vector3(211.0923f,-3.993439f, -290.4425f);
        
        
        while(!TeamButton.transform.localPosition.Equals(posicionFinal))
        {
            TeamButton.transform.localPosition = factor < 1 ? Vector3.Lerp(posicionInicial,posicionFinal,factor) : posicionFinal;
            factor+= 7*Time.deltaTime;
            yield return 0;
        }
    }


    public void Appear()
    {
        StartCoroutine("AppearCoroutineBotonDifficulty");
    }

	// Use this for initialization
	void Start () {

        semaforoDifficulty = true;
        semaforoTeam = true;
        // The handlers assume the scene starts with medium and blue raised, since the first move
        // from either state lowers that button.
        Appear();
        difficultState = DifficultState.medium;
        teamState = TeamState.blue;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Acts only when blue is selected and the lock is open: it closes the lock, raises red, lowers
    /// blue and flips the state at once. The 0.3 s timer outlasts the tweens, which at 15 per
    /// second finish in about 0.07 s.
    /// </summary>
    public void PulsarBotonRojo()
    {
        if(teamState.Equals(TeamState.blue) && semaforoTeam)
        {
            semaforoTeam = false;
            StartCoroutine(changeStateTeam());
            StartCoroutine("MoveRedButtonUp");
            StartCoroutine("MoveBlueButtonDown");
            teamState = TeamState.red;
        }
    }

    /// <summary>
    /// The mirror of PulsarBotonRojo, switching back to blue.
    /// </summary>
    public void PulsarBotonAzul()
    {
        if (teamState.Equals(TeamState.red) && semaforoTeam)
        {
            semaforoTeam = false;
            StartCoroutine(changeStateTeam());
            StartCoroutine("MoveBlueButtonUp");
            StartCoroutine("MoveRedButtonDown");
            teamState = TeamState.blue;
        }
    }

    /// <summary>
    /// The selected sprite is set before the move, so the button already shows as selected while it
    /// rises; it ends at y -208.6 at the pressed depth, keeping its x.
    /// </summary>
    private IEnumerator MoveBlueButtonUp()
    {
        BlueButtonPulsado.GetComponent<tk2dSprite>().SetSprite("botón-blue-seleccionado");
        float factor = 0;

        Vector3 posicionInicial = BlueButtonPulsado.transform.localPosition;
        Vector3 posicionDestino = new Vector3(BlueButtonPulsado.transform.localPosition.x, -208.6f, posicionBotonTocado);


        while (!BlueButtonPulsado.transform.localPosition.Equals(posicionDestino) )
        {
            BlueButtonPulsado.transform.localPosition = Vector3.Lerp(posicionInicial, posicionDestino, factor);
            factor += 15 * Time.deltaTime;
            yield return 0; 

        }
    }

 
   /// <summary>
   /// Lowers the button to y -276.605 at the released depth; the unselected sprite is set only
   /// after it arrives.
   /// </summary>
   private IEnumerator MoveBlueButtonDown()
    {
        float factor = 0;
       
        Vector3 posicionInicial = BlueButtonPulsado.transform.localPosition;
        Vector3 posicionDestino = new Vector3(BlueButtonPulsado.transform.localPosition.x, -276.605f, posicionNoBotonTocado);


        while (!BlueButtonPulsado.transform.localPosition.Equals(posicionDestino))
        {
            BlueButtonPulsado.transform.localPosition = Vector3.Lerp(posicionInicial, posicionDestino, factor );
            factor += 15 * Time.deltaTime;
            yield return 0;

        }

        BlueButtonPulsado.GetComponent<tk2dSprite>().SetSprite("botón-blue-sin-seleccionar");
    }

    private IEnumerator MoveRedButtonUp()
    {
        RedButtonPulsado.GetComponent<tk2dSprite>().SetSprite("botón-red-seleccionado");
        float factor = 0;
        
        Vector3 posicionInicial = RedButtonPulsado.transform.localPosition;
        Vector3 posicionDestino = new Vector3(RedButtonPulsado.transform.localPosition.x, -208.6f, posicionBotonTocado);
        
        
        while (!RedButtonPulsado.transform.localPosition.Equals(posicionDestino))
        {
            RedButtonPulsado.transform.localPosition = Vector3.Lerp(posicionInicial, posicionDestino, factor);
            factor += 15 * Time.deltaTime;
            yield return 0;
            
        }

        
    }
    
    /// <summary>
    /// Unlike the blue version, the destination keeps the current z, and the released depth is
    /// applied after the loop.
    /// </summary>
    private IEnumerator MoveRedButtonDown()
    {
        float factor = 0;
        
        Vector3 posicionInicial = RedButtonPulsado.transform.localPosition;
        Vector3 posicionDestino = new Vector3(RedButtonPulsado.transform.localPosition.x, -276.605f, RedButtonPulsado.transform.localPosition.z);
        
        
        while (!RedButtonPulsado.transform.localPosition.Equals(posicionDestino))
        {
            RedButtonPulsado.transform.localPosition = Vector3.Lerp(posicionInicial, posicionDestino, factor );
            factor += 15 * Time.deltaTime;
            yield return 0;
            
        }

        RedButtonPulsado.transform.localPosition = new Vector3 (RedButtonPulsado.transform.localPosition.x, RedButtonPulsado.transform.localPosition.y, posicionNoBotonTocado );
        RedButtonPulsado.GetComponent<tk2dSprite>().SetSprite("botón-red-sin-seleccionar");

    }

    /// <summary>
    /// From medium, easy rises, medium drops and difficult steps right one slot. From difficult,
    /// difficult drops and then steps right, while easy steps right and then rises; these second
    /// legs come from the chains at the end of MoveDifficultButtonDown and
    /// MoveDifficultButtonRight.
    /// </summary>
    public void clickEasyButton()
    {
        if (semaforoDifficulty)
        {
            DifficultState destinoEsController = DifficultState.easy;
            if (difficultState == DifficultState.medium)
            {
                //Tresbotones
                semaforoDifficulty = false;
                StartCoroutine(MoveDifficultButtonUp(BottonEasy, destinoEsController));
                BottonEasy.GetComponent<tk2dSprite>().SetSprite("botón-easy-seleccionado");
                StartCoroutine(MoveDifficultButtonDown(BottonMedium, destinoEsController));
                BottonMedium.GetComponent<tk2dSprite>().SetSprite("botón-medium-sin-seleccionar");
                StartCoroutine(MoveDifficultButtonRight(BottonDifficult, difficultState));
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.easy;

            }
            else if (difficultState == DifficultState.difficult)
            {
                //Tresbotones
                semaforoDifficulty = false;
                // Passing easy makes the difficult button step right once it has dropped.
                StartCoroutine(MoveDifficultButtonDown(BottonDifficult, destinoEsController));
                BottonDifficult.GetComponent<tk2dSprite>().SetSprite("botón-dificult-sin-seleccionar");
                // Passing easy makes the easy button rise once this sideways step ends.
                StartCoroutine(MoveDifficultButtonRight(BottonEasy, destinoEsController));
                BottonEasy.GetComponent<tk2dSprite>().SetSprite("botón-easy-seleccionado");
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.easy;

            }
        }

    }

    /// <summary>
    /// From easy, easy drops, medium rises and difficult steps back left. From difficult, easy
    /// steps back right, medium rises and difficult drops. No end-of-move check matches in either
    /// branch, so no button takes a second leg.
    /// </summary>
    public void clickMediumButton()
    {
        if(semaforoDifficulty)
        {
            DifficultState destinoEsController = DifficultState.medium;
            if (difficultState == DifficultState.easy)
            {
                semaforoDifficulty = false;
                StartCoroutine(MoveDifficultButtonDown(BottonEasy, destinoEsController));
                BottonEasy.GetComponent<tk2dSprite>().SetSprite("botón-easy-sin-seleccionar");
                StartCoroutine(MoveDifficultButtonUp(BottonMedium, destinoEsController));
                BottonMedium.GetComponent<tk2dSprite>().SetSprite("botón-medium-seleccionadp");
                StartCoroutine(MoveDifficultButtonLeft(BottonDifficult, destinoEsController));
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.medium;
            }
            else if (difficultState == DifficultState.difficult)
            {
                semaforoDifficulty = false;
                StartCoroutine(MoveDifficultButtonRight(BottonEasy, difficultState));
                StartCoroutine(MoveDifficultButtonUp(BottonMedium, difficultState));
                BottonMedium.GetComponent<tk2dSprite>().SetSprite("botón-medium-seleccionadp");
                StartCoroutine(MoveDifficultButtonDown(BottonDifficult, difficultState));
                BottonDifficult.GetComponent<tk2dSprite>().SetSprite("botón-dificult-sin-seleccionar");
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.medium;

            }
        }
    }

    /// <summary>
    /// From easy, easy drops and then steps left, while difficult steps left and then rises,
    /// through the chains in MoveDifficultButtonDown and MoveDifficultButtonLeft. From medium,
    /// medium drops, easy steps left and difficult rises, with no second legs.
    /// </summary>
    public void clickDifficultButton()
    {
        if (semaforoDifficulty)
        {
            DifficultState destinoEsController = DifficultState.difficult;
            if (difficultState == DifficultState.easy)
            {
                semaforoDifficulty = false;
                StartCoroutine(MoveDifficultButtonDown(BottonEasy, destinoEsController));
                BottonEasy.GetComponent<tk2dSprite>().SetSprite("botón-easy-sin-seleccionar");
                StartCoroutine(MoveDifficultButtonLeft(BottonDifficult, destinoEsController));
                BottonDifficult.GetComponent<tk2dSprite>().SetSprite("botón-dificult-seleccionado");
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.difficult;

            }
            else if (difficultState == DifficultState.medium)
            {
                semaforoDifficulty = false;
                StartCoroutine(MoveDifficultButtonDown(BottonMedium, destinoEsController));
                BottonMedium.GetComponent<tk2dSprite>().SetSprite("botón-medium-sin-seleccionar");
                StartCoroutine(MoveDifficultButtonLeft(BottonEasy, destinoEsController));
                StartCoroutine(MoveDifficultButtonUp(BottonDifficult, destinoEsController));
                BottonDifficult.GetComponent<tk2dSprite>().SetSprite("botón-dificult-seleccionado");
                StartCoroutine(changeStateDifficulty());
                difficultState = DifficultState.difficult;


            }
        }
    }

    /// <summary>
    /// Shifts one button left by diferenciaAnchoBotonesDifficult at 10 per second, in about 0.1 s.
    /// Only the difficult button moving toward the difficult state chains a rise afterwards. The
    /// checks compare Button.name with the scene object's name, so renaming that object disables
    /// the chain.
    /// </summary>
    private IEnumerator MoveDifficultButtonLeft(GameObject Button, DifficultState estado)
    {
        Vector3 startPosition = Button.transform.localPosition;
        
        Vector3 endPosition = new Vector3(Button.transform.localPosition.x - diferenciaAnchoBotonesDifficult, Button.transform.localPosition.y, Button.transform.localPosition.z);
    
        float factor = 0f;
        
        
        while(!Button.transform.localPosition.Equals(endPosition))
        {
            Button.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor );
            factor += 10.0f * Time.deltaTime;
            yield return 0;
            
        }
        if(Button.name.Equals("BotonDifficult") && estado.Equals(DifficultState.difficult))
        {
            estado = DifficultState.off;
            StartCoroutine(MoveDifficultButtonUp(BottonDifficult, estado));
        }
    }

    /// <summary>
    /// The mirror of the left move; here the chained rise is for the easy button moving toward the
    /// easy state.
    /// </summary>
    private IEnumerator MoveDifficultButtonRight(GameObject Button, DifficultState estado)
    {
        Vector3 startPosition = Button.transform.localPosition;
        
        Vector3 endPosition = new Vector3(Button.transform.localPosition.x + diferenciaAnchoBotonesDifficult, Button.transform.localPosition.y, Button.transform.localPosition.z);
        
        float factor = 0f;
        
        
        while(!Button.transform.localPosition.Equals(endPosition))
        {
            Button.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor );
            factor += 10.0f * Time.deltaTime;
            yield return 0;
            
        }

        if (Button.name.Equals("BotonEasy") && (estado.Equals(DifficultState.easy)))
        {
            estado = DifficultState.off;
            StartCoroutine(MoveDifficultButtonUp(BottonEasy, estado));
        }
    }

    /// <summary>
    /// Raises a button by diferenciaAlturaBotonesDifficult and then gives it the pressed depth;
    /// this move never chains another.
    /// </summary>
    private IEnumerator MoveDifficultButtonUp(GameObject Button, DifficultState estado)
    {
       

        Vector3 startPosition = Button.transform.localPosition;
        
        Vector3 endPosition = new Vector3(Button.transform.localPosition.x, Button.transform.localPosition.y +diferenciaAlturaBotonesDifficult, Button.transform.localPosition.z);
        
        float factor = 0;
        
        
        while(!Button.transform.localPosition.Equals(endPosition))
        {
            Button.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor);
            factor += 10.0f * Time.deltaTime;
            yield return 0;
            
        }

        // The depth is set after the loop because each loop step writes the whole interpolated
        // position, z included.
        Button.transform.localPosition = new Vector3(Button.transform.localPosition.x, Button.transform.localPosition.y, posicionBotonTocado);

    }

    /// <summary>
    /// Lowers a button and may then chain a sideways leg: difficult heading to easy goes right, and
    /// easy heading to difficult goes left. For easy to difficult, easy drops 48.9947 in about 0.1
    /// s and then moves 83.3249 left in about 0.1 s, about 0.2 s in all, inside the 0.3 s lock.
    /// </summary>
    private IEnumerator MoveDifficultButtonDown(GameObject Button, DifficultState estado)
    {
        Vector3 startPosition = Button.transform.localPosition;
        
        Vector3 endPosition = new Vector3(Button.transform.localPosition.x, Button.transform.localPosition.y - diferenciaAlturaBotonesDifficult, Button.transform.localPosition.z);
  
        float factor = 0;
        
        
        while(!Button.transform.localPosition.Equals(endPosition))
        {
            Button.transform.localPosition = Vector3.Lerp (startPosition, endPosition, factor);
            factor += 10.0f * Time.deltaTime;
            yield return 0;
            
        }

        if (Button.name.Equals("BotonDifficult") && (estado.Equals(DifficultState.easy)))
        {
            estado = DifficultState.off;
            StartCoroutine(MoveDifficultButtonRight(BottonDifficult, estado));

        }
        else if (Button.name.Equals("BotonEasy") && estado.Equals(DifficultState.difficult))
        {
            estado = DifficultState.off;
            StartCoroutine(MoveDifficultButtonLeft(BottonEasy, estado));
        }

        Button.transform.localPosition = new Vector3(Button.transform.localPosition.x, Button.transform.localPosition.y, posicionNoBotonTocado);
    }

    private IEnumerator changeStateTeam()
    {
        // WaitForSeconds uses scaled time, so with a time scale of 0 the team lock stays closed.
        yield return new WaitForSeconds(0.3f);

        semaforoTeam = true;
    }
    
    
    private IEnumerator changeStateDifficulty()
        {
            // The 0.3 s wait is long enough for the two-leg difficulty moves, which take about 0.2
            // s at 10 per second.
            yield return new WaitForSeconds(0.3f);
            
            semaforoDifficulty = true;
        }
    

    void OnGUI () {
        
    }

}

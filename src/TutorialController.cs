/*
 * Runs a five-page tutorial in which swipes or the A and S keys slide a screen container
 * horizontally with iTween, loading one page prefab at a time. estado is the page index, and the
 * circle sprites mark it. stateIsChanging blocks input from the start of a move until the tween
 * calls ChangeState. Going back from the first page, or pressing the back button, leaves the
 * tutorial.
 */
using UnityEngine;
using System.Collections;


public class TutorialController : MonoBehaviour {

    public GameObject screen;

    /// <summary>
    /// Current page index, kept between 0 and circles.Length - 1 by the move methods.
    /// </summary>
    public int estado;

    public tk2dSprite circle1;
    public tk2dSprite circle2;
    public tk2dSprite circle3;
    public tk2dSprite circle4;
    public tk2dSprite circle5;


    private tk2dSprite[] circles;

    private float fingerStartPos = 0.0f;

    private bool isSwipe = false;

    private float minSwipeDist = 50.0f;
    private bool IsMoveToTheRight = false;
    /// <summary>
    /// Horizontal offset per page in the container's parent space, so a move right from x 0 ends at
    /// -2047.
    /// </summary>
    private const float distanceBetweenScreens = 2047.0f;

    public GameObject objectToDestroy;

    public bool stateIsChanging = false;

    void Start() {

        // The circles are copied into an array so that estado can index them.
        screen.transform.localPosition = Vector3.zero;

        estado = 0;

        circles = new tk2dSprite[5];

        circles[0] = circle1;
        circles[1] = circle2;
        circles[2] = circle3;
        circles[3] = circle4;
        circles[4] = circle5;
    }

    void Update() {

        if (Input.GetKeyDown(KeyCode.A)) {
            MoveScreenToTheLeft();
        }
        if (Input.GetKeyDown(KeyCode.S)) {
            MoveScreenToTheRight();
        }

        if (Input.touchCount > 0) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartPos = touch.position.x;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;
                      // The sign of end minus start x sets the direction: a leftward drag advances
                      // a page and a rightward drag goes back. Equal positions leave the delta at
                      // 0, so nothing moves.
                      case TouchPhase.Ended :
                        float swipeDeltaX = 0.0f;

                        if (touch.position.x > fingerStartPos) {
                            IsMoveToTheRight = false;

                            swipeDeltaX = touch.position.x - fingerStartPos;

                        } else if (touch.position.x < fingerStartPos) {
                            IsMoveToTheRight = true;

                            swipeDeltaX = fingerStartPos - touch.position.x;
                        }

                       

                        // isSwipe is false after a Canceled phase, which suppresses the move until
                        // the next Began.
                        if (isSwipe && swipeDeltaX >= minSwipeDist) {
                            
                                if (IsMoveToTheRight) {
             

                                    MoveScreenToTheRight();
                                }
                                else {
                                    

                                    MoveScreenToTheLeft();
                                }
                        }
                       
                        break;
                }
            }
        
        }
    }

    private void MoveScreenToTheRight() {

        // On the last page the lock is released at once, because no tween will call ChangeState.
        if (!stateIsChanging) {
            stateIsChanging = true;

            if (estado < circles.Length - 1) {
                MoveToRightScreen();
            }
            else {
                stateIsChanging = false;
            }
        }

       
    }

    private void MoveToRightScreen() {

        // The old page is destroyed and estado advanced before the page for the new estado is
        // loaded and the container slides.
        DestroyPreviousImage();

        ChangeToTheNextCircle();

        LoadCurrentImage();

        Vector3 screenStartPosition = screen.transform.localPosition;

        Debug.Log("screenStartPosition.x : " + screenStartPosition.x + " distanceBetweenScreens: " + distanceBetweenScreens);

        Vector3 endPosition = new Vector3(screenStartPosition.x - distanceBetweenScreens, screenStartPosition.y, screenStartPosition.z);

        MovePage(endPosition);
        
    }

    private void ChangeToTheNextCircle() {
        
        // The caller keeps estado below 4, so estado + 1 stays inside the array.
        circles[estado].SetSprite("circuloPequeño");
        estado++;

        circles[estado].SetSprite("circuloGrande");
    }



    private void MoveScreenToTheLeft() {

        if (!stateIsChanging) {
        
            stateIsChanging = true;

            // On the first page a further back move leaves the tutorial, and the lock is not
            // released on that path.
            if (estado > 0) {

                MoveToLeftScreen();
            }
            else if (estado == 0) {

            
                if (Application.loadedLevelName == "SceneDynamic") {

                    // Restores the first pad and the pause button, recreates the pause menu and
                    // destroys this tutorial object.
                    GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0].isVisible = true;
                    BotonPauseScript.visibleInGame = true;

                    Instantiate(Resources.Load("prefabs/menu/menupause"));
                    Destroy(gameObject);

                }
                else {

                    Fadeout();

                    Application.LoadLevel("principalMenu");
                }
            }
        }
    }

    private void Fadeout() {
        iTween.CameraFadeAdd();
        iTween.CameraFadeFrom(0.2f, 1);
    }


    private void MoveToLeftScreen() {

        DestroyPreviousImage();

        ChangeToThePreviousCircle();

        LoadCurrentImage();

        Vector3 screenStartPosition = screen.transform.localPosition;

        Vector3 endPosition = new Vector3(screenStartPosition.x + distanceBetweenScreens, screenStartPosition.y, screenStartPosition.z);

        MovePage(endPosition);
     
    }


    /// <summary>
    /// The tween ignores Time.timeScale, so it runs while the game is paused, and it calls
    /// ChangeState here on completion.
    /// </summary>
    private void MovePage(Vector3 endPosition) {

        Debug.Log("MovePageTo: " + endPosition);

        Hashtable hash = new Hashtable();
        hash.Add("position", endPosition);
        hash.Add("time", 0.6f);
        hash.Add("ignoretimescale", true);
        hash.Add("oncompletetarget", this.transform.gameObject);
        hash.Add("oncomplete", "ChangeState");

        iTween.MoveTo(screen, hash);
        
    }

    public void ChangeState() {

        stateIsChanging = false;
    }

   
    private void DestroyPreviousImage() {

        Destroy(objectToDestroy);
    }

    /// <summary>
    /// The caller ensures estado &gt; 0, so the index never goes negative.
    /// </summary>
    private void ChangeToThePreviousCircle() {

        circles[estado].SetSprite("circuloPequeño");
        estado--;

        circles[estado].SetSprite("circuloGrande");

    }

    private void LoadCurrentImage() {

        // Prefabs are numbered from 1, so page 0 loads Prefabs/Tutorial/1 and page 4 loads
        // Prefabs/Tutorial/5.
        int imageToLoad = estado + 1;

        GameObject nextItem = (GameObject)Instantiate(Resources.Load("Prefabs/Tutorial/" + imageToLoad));

        nextItem.transform.parent = screen.transform;

        // World x is the container's local x before the slide plus 2048 * estado - 1; for estado 2
        // with the container at -2047, that gives -2047 + 4095 = 2048.
        nextItem.transform.position = new Vector3(screen.transform.localPosition.x + (2048 * estado - 1), screen.transform.localPosition.y, screen.transform.localPosition.z);   

        objectToDestroy = nextItem;
    }

    /// <summary>
    /// Only the name back is handled, and it leaves the tutorial exactly as a back move from page 0
    /// does.
    /// </summary>
    public void ActionButton(string ButtonName) {

        if (ButtonName.Equals("back")) {

            if (Application.loadedLevelName == "SceneDynamic") {


                JoyPad leftStick = GameObject.Find("FixeStick").GetComponent<MultiJoy>().Pads[0];
                Debug.Log(leftStick);
                leftStick.isVisible = true;

                BotonPauseScript.visibleInGame = true;

                Instantiate(Resources.Load("prefabs/menu/menupause"));

                Destroy(gameObject);
            }
            else {

                Fadeout();

                Application.LoadLevel("principalMenu");
            }
        }
    }
}

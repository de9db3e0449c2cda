/*
 * Swipe handling for four HUD controllers of the couples match menu, one MonoBehaviour per
 * controller. Each class records the x where a touch begins, measures the horizontal distance
 * while it moves and, at 50 pixels, makes one change per touch: a leftward swipe calls
 * PlayerDataLoader, a rightward one calls a decrement twice and then PlayerDataLoader. The classes
 * differ only in controller type and decrement: HUD4 and HUD2 call ObtainPlayerStatsMinus, HUD1
 * and HUD3 call DecreasePlayerIdValue. Being plain MonoBehaviours rather than tk2dButtons, they
 * have no base Update to call.
 */
using UnityEngine;

public class TouchDeetectionHUD4CoupleMachMenu : MonoBehaviour {
    private float fingerStartPos = 0.0f;

    /// <summary>
    /// True from a touch's Began until it is cancelled or has made its one change; Moved events
    /// outside that window do nothing.
    /// </summary>
    private bool isSwipe = false;
    public HUDCouplePlayerMach4MenuController controller;

    /// <summary>
    /// Measured in screen pixels, as Touch.position gives them, so the same 50 pixels is a shorter
    /// finger movement on a denser screen.
    /// </summary>
    private float minSwipeDist = 50.0f;
    private bool IsMoveToTheRight = false;

    private bool stateIsChanging = false;

    void Update() {
        // Touches are ignored while the controller has no player3D.
        if (Input.touchCount > 0 && controller.player3D != null) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {
                    // Every touch in the list goes through the same fields, so the most recent
                    // Began sets the start x that later Moved events are measured from.
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartPos = touch.position.x;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Moved:
                        float swipeDeltaX = 0.0f;

                        // A touch that began at x 500 and is now at 430 sets IsMoveToTheRight to
                        // true with a distance of 70, which is enough for PlayerDataLoader alone.
                        if (touch.position.x > fingerStartPos) {
                            IsMoveToTheRight = false;
                            swipeDeltaX = touch.position.x - fingerStartPos;
                        } else if (touch.position.x < fingerStartPos) {
                            IsMoveToTheRight = true;
                            swipeDeltaX = fingerStartPos - touch.position.x;
                        }

                    

                        if (isSwipe && swipeDeltaX >= minSwipeDist) {

                            if (IsMoveToTheRight && !stateIsChanging) {
                                stateIsChanging = true;
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                            else if (!stateIsChanging) {
                                stateIsChanging = true;
                                // This controller's decrement is ObtainPlayerStatsMinus, called
                                // twice before the load.
                                controller.ObtainPlayerStatsMinus();
                                controller.ObtainPlayerStatsMinus();
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }

                        }
                        break;
                }
            }
        }
    }
}

/// <summary>
/// Same flow for HUDCouplePlayerMachMenuController, whose decrement is DecreasePlayerIdValue.
/// </summary>
public class TouchDetectionHUD1CoupleMachMenu : MonoBehaviour {
    private float fingerStartPos = 0.0f;

    private bool isSwipe = false;
    public HUDCouplePlayerMachMenuController controller;

    private float minSwipeDist = 50.0f;
    private bool IsMoveToTheRight = false;

    private bool stateIsChanging = false;

    void Update() {
        if (Input.touchCount > 0 && controller.player3D != null) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartPos = touch.position.x;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Moved:
                        float swipeDeltaX = 0.0f;

                        if (touch.position.x > fingerStartPos) {
                            IsMoveToTheRight = false;
                            swipeDeltaX = touch.position.x - fingerStartPos;
                        } else if (touch.position.x < fingerStartPos) {
                            IsMoveToTheRight = true;
                            swipeDeltaX = fingerStartPos - touch.position.x;
                        }

                

                        // A touch that began at x 100 is at 140 after one move, 40 pixels, and
                        // nothing happens; at 160 it has gone 60 pixels right, so
                        // DecreasePlayerIdValue runs twice and PlayerDataLoader once, and with
                        // isSwipe cleared a later move to 200 changes nothing.
                        if (isSwipe && swipeDeltaX >= minSwipeDist) {

                            if (IsMoveToTheRight && !stateIsChanging) {
                                stateIsChanging = true;
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                            else if (!stateIsChanging) {
                                stateIsChanging = true;
                                controller.DecreasePlayerIdValue();
                                controller.DecreasePlayerIdValue();
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                        }
                        break;
                }
            }
        }
    }
}

/// <summary>
/// Same flow for HUDCouplePlayerMach2MenuController, which, like the HUD4 class, uses
/// ObtainPlayerStatsMinus.
/// </summary>
public class TouchDetectionHUD2coupleMachMenu : MonoBehaviour {
    private float fingerStartPos = 0.0f;

    private bool isSwipe = false;
    public HUDCouplePlayerMach2MenuController controller;

    private float minSwipeDist = 50.0f;
    private bool IsMoveToTheRight = false;

    private bool stateIsChanging = false;

    void Update() {
        if (Input.touchCount > 0 && controller.player3D != null) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartPos = touch.position.x;
                        break;
                    // Cancelling stops the touch from counting; Ended and Stationary phases fall
                    // through the switch, and only a new Began arms a swipe again.
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Moved:
                        float swipeDeltaX = 0.0f;

                        if (touch.position.x > fingerStartPos) {
                            IsMoveToTheRight = false;
                            swipeDeltaX = touch.position.x - fingerStartPos;
                        } else if (touch.position.x < fingerStartPos) {
                            IsMoveToTheRight = true;
                            swipeDeltaX = fingerStartPos - touch.position.x;
                        }

                

                        if (isSwipe && swipeDeltaX >= minSwipeDist) {

                            if (IsMoveToTheRight && !stateIsChanging) {
                                stateIsChanging = true;
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                            else if (!stateIsChanging) {
                                stateIsChanging = true;
                                controller.ObtainPlayerStatsMinus();
                                controller.ObtainPlayerStatsMinus();
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                        }
                        break;
                }
            }
        }
    }
}

/// <summary>
/// Same flow for HUDCouplePlayerMach3MenuController, which, like the HUD1 class, uses
/// DecreasePlayerIdValue.
/// </summary>
public class TouchDetectionHUD3CoupleMachMenu : MonoBehaviour {
    private float fingerStartPos = 0.0f;

    private bool isSwipe = false;
    public HUDCouplePlayerMach3MenuController controller;

    private float minSwipeDist = 50.0f;
    private bool IsMoveToTheRight = false;

    private bool stateIsChanging = false;

    void Update() {
        if (Input.touchCount > 0 && controller.player3D != null) {
            foreach(Touch touch in Input.touches) {
                switch (touch.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartPos = touch.position.x;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;

                    case TouchPhase.Moved:
                        float swipeDeltaX = 0.0f;

                        if (touch.position.x > fingerStartPos) {
                            IsMoveToTheRight = false;
                            swipeDeltaX = touch.position.x - fingerStartPos;
                        } else if (touch.position.x < fingerStartPos) {
                            IsMoveToTheRight = true;
                            swipeDeltaX = fingerStartPos - touch.position.x;
                        }

                

                        // The test is inclusive, so a touch that began at x 200 and reaches
                        // exactly 150 already counts as a leftward swipe.
                        if (isSwipe && swipeDeltaX >= minSwipeDist) {

                            if (IsMoveToTheRight && !stateIsChanging) {
                                stateIsChanging = true;
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                            else if (!stateIsChanging) {
                                stateIsChanging = true;
                                controller.DecreasePlayerIdValue();
                                controller.DecreasePlayerIdValue();
                                controller.PlayerDataLoader();
                                stateIsChanging = false;
                                isSwipe = false;
                            }
                        }
                        break;
                }
            }
        }
    }
}

/*
 * Base class for selection HUDs that slides a screen container sideways by a fixed 2391.7 local
 * units using a coroutine. Subclasses call MoveScreenToTheRight to shift it toward negative x and
 * MoveScreenToTheLeft to shift it back.
 */
using System;
using System.Collections;
using UnityEngine;

public class SelectPlayerGeneralHUDController : MonoBehaviour
{

    #region constants
    private const float distanceBetweenScreens = 2391.7f;

    #endregion
    #region protected_methods

    protected void MoveScreenToTheRight(GameObject screen)
    {
        StartCoroutine(MoveToRightScreen(screen));
    }

    protected void MoveScreenToTheLeft(GameObject screen)
    {
        StartCoroutine(MoveToLeftScreen(screen));
    }

    #endregion

    #region private_methods
    private IEnumerator MoveToRightScreen(GameObject screen)
    {
        // The start is captured once, so each step interpolates from the same origin rather than
        // from the previous frame.
        Vector3 screenStartPosition = screen.transform.localPosition;
        Vector3 endPosition =
            new Vector3(screenStartPosition.x - distanceBetweenScreens, screenStartPosition.y, screenStartPosition.z);

        float factor = 0.0f;

        while (!screen.transform.localPosition.Equals(endPosition))
        {
            screen.transform.localPosition = Vector3.Lerp(screenStartPosition, endPosition, factor);

            // factor grows by 10 per second, so the slide takes about 0.1 s at any frame rate. At
            // 60 fps it passes 1 after six frames, and Lerp clamps values above 1 to endPosition.
            factor += 10 * Time.deltaTime;

            // Waits one frame between steps.
            yield return 0;
        }
    }

    private IEnumerator MoveToLeftScreen(GameObject screen)
    {
        Vector3 screenStartPosition = screen.transform.localPosition;
        Vector3 endPosition =
            new Vector3(screenStartPosition.x + distanceBetweenScreens, screenStartPosition.y, screenStartPosition.z);

        float factor = 0.0f;

        while (!screen.transform.localPosition.Equals(endPosition))
        {
            screen.transform.localPosition = Vector3.Lerp(screenStartPosition, endPosition, factor);

            factor += 10 * Time.deltaTime;

            yield return 0;
        }
    }

    #endregion
}

/*
 * Computes a hit's X launch velocity from the joystick axis, the Y and Z velocities, the player's
 * power and markers found by name in the scene. A TWO_SIDES hit sets a base velocity on its first
 * call after needsToBeInitiated is set, then steers it by the axis. Steering is accepted only if
 * the predicted path passes the two-sides markers. Other hit types add the axis to velocityX on
 * each call. The result is then pulled to the right frontis edge if it falls short, and nudged in
 * 0.1 steps until the landing point lies past the floor edge it crossed.
 */
using UnityEngine;

public class XForceCalculator : MonoBehaviour
{
    /// <summary>
    /// Velocity change per unit of axis per call. For example, axisX 1 over four calls lowers
    /// velocityX by 2.
    /// </summary>
    private const float FORCE_PER_FRAME_X = 0.5f;
    private const float TWO_SIDES_CLOSE_X_VELOCITY = 8f;
    /// <summary>
    /// Players with x above this get a fixed TWO_SIDES velocity of 8 and can't steer it.
    /// </summary>
    private const float TWO_SIDES_CLOSE_X_POSITION = -3.5f;

    private float velocityX;
    private float velocityZ;
    private float velocityY;
    private GameObject twoSidesCenter;
    private GameObject twoSidesMin;
    private GameObject twoSidesMax;
    /// <summary>
    /// SimpleHitController sets this in InitHitWithType. The first TWO_SIDES call clears it.
    /// </summary>
    public bool needsToBeInitiated;
    private bool twoSideCloseShoot;

    void Start()
    {
        twoSidesCenter = GameObject.Find("TwoSidesCenter").gameObject;
        twoSidesMin = GameObject.Find("TwoSidesMin").gameObject;
        twoSidesMax = GameObject.Find("TwoSidesMax").gameObject;
    }

    /// <summary>
    /// The Y and Z velocities are stored first because every prediction below depends on them.
    /// velocityX persists between calls and is cleared only by ResetVelocity.
    /// </summary>
    public float GetXForceForPlayerWithAxisXVelocityAndHittype(float axisX, float velocityZ, float velocityY, HIT_TYPE hitType, float precisionPenalty)
    {
        this.velocityZ = velocityZ;
        this.velocityY = velocityY;
        if (hitType == HIT_TYPE.TWO_SIDES)
        {
            if (needsToBeInitiated)
            {
                needsToBeInitiated = false;
                twoSideCloseShoot = false;
                InitTwoSidedShoot();
            }
            else
            {
                GetTwoSidesShootXVelocity(axisX);
            }
        }
        else
        {
            GetNormalShootXvelocity(axisX, precisionPenalty);
        }
        return velocityX;
    }

    private void InitTwoSidedShoot()
    {
        if (transform.position.x > TWO_SIDES_CLOSE_X_POSITION)
        {
            velocityX = TWO_SIDES_CLOSE_X_VELOCITY;
            twoSideCloseShoot = true;
        }
        else
        {
            float timeWhenZIsZero = TimeWhenZIsZero();
            // Sets X so that the ball is over the center marker when it reaches z 0.
            velocityX = (twoSidesCenter.transform.position.x - transform.position.x) / timeWhenZIsZero;
        }
    }

    private void GetTwoSidesShootXVelocity(float axisX)
    {
        // A positive axis lowers the velocity.
        float wantedXVelocity = velocityX - FORCE_PER_FRAME_X * axisX;
        // The new velocity is kept only if it passes the check and the shot isn't a close one.
        // Otherwise the previous velocity stays.
        if (IsACorrectTwoSidedShoot(wantedXVelocity) && !twoSideCloseShoot)
        {
            velocityX = wantedXVelocity;
        }
    }

    private bool IsACorrectTwoSidedShoot(float wantedXVelocity)
    {
        // Accepted only if the ball's x at z 0 is beyond twoSidesMax and its z when x reaches 0 is
        // below twoSidesMin.
        float actualPositionX = transform.position.x + wantedXVelocity * TimeWhenZIsZero();
        float actualPositionZ = transform.position.z + (velocityZ + GetComponent<PlayerData>().power) * TimeWhenXIsZero(wantedXVelocity);
        if (actualPositionX > twoSidesMax.transform.position.x)
        {
            if (actualPositionZ < twoSidesMin.transform.position.z)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Time to reach z 0, where power is added to the Z velocity. For example, z 20 at speed 25
    /// gives 0.8.
    /// </summary>
    private float TimeWhenZIsZero()
    {
        return transform.position.z / (velocityZ + GetComponent<PlayerData>().power);
    }

    private float TimeWhenXIsZero(float wantedXVelocity)
    {
        return transform.position.x / wantedXVelocity;
    }


    private void GetNormalShootXvelocity(float axisX, float precisionPenalty)
    {
        velocityX -= FORCE_PER_FRAME_X * axisX;

        //If the current X velocity will make the ball fall outside, we put the velocity to the edge
        if (ballWillHitFrontisInXAxis(precisionPenalty))
        {
            // The ball lands at the frontis's right edge or beyond. Only the floor edges are
            // checked.
            if (ballWillGoOutsideFromRightSide(precisionPenalty))
            {
                GetCorrectXvelocityForRightSide(precisionPenalty);
            }
            else if (ballWillGoOutsideFromLeftSide(precisionPenalty))
            {
                GetCorrectXvelocityForLeftSide(precisionPenalty);
            }
        }
        else
        {
            // The ball would fall short of the right edge, so X is reset to reach it exactly
            // before the floor edges are checked.
            CalculateForceFromPlayerDistanceToHitFrontisInXAxis();
            if (ballWillGoOutsideFromRightSide(precisionPenalty))
            {
                GetCorrectXvelocityForRightSide(precisionPenalty);
            }
            else if (ballWillGoOutsideFromLeftSide(precisionPenalty))
            {
                GetCorrectXvelocityForLeftSide(precisionPenalty);
            }
        }
    }

    private bool ballWillHitFrontisInXAxis(float precisionPenalty)
    {
        GameObject frontisRight = GameObject.Find("FrontisRight").gameObject;

        float time = transform.position.z / (velocityZ + GetComponent<PlayerData>().power);
        float ballActualXposition = transform.position.x + GetComponent<PlayerController>().xAxisHitModifier + velocityX * time;
        if (ballActualXposition + precisionPenalty > frontisRight.transform.position.x)
        {
            return true;
        }
        return false;
    }

    private void CalculateForceFromPlayerDistanceToHitFrontisInXAxis()
    {
        GameObject frontisRight = GameObject.Find("FrontisRight").gameObject;
        float time = transform.position.z / (velocityZ + GetComponent<PlayerData>().power);
        float ballActualXposition = transform.position.x + GetComponent<PlayerController>().xAxisHitModifier + velocityX * time;
        if (ballActualXposition < frontisRight.transform.position.x)
        {
            // For example, a start x of 0, an edge at 4 and time 0.8 give velocityX 5.
            velocityX = (frontisRight.transform.position.x - (transform.position.x + GetComponent<PlayerController>().xAxisHitModifier)) / time;
        }
    }
    
    private bool ballWillGoOutsideFromLeftSide(float precisionPenalty)
    {
        GameObject floorLeft = GameObject.Find("FloorLeft").gameObject;
        float xPosition = GetXPositionWhenYIsZero();
        // The left floor edge bounds the higher x values, so the ball is outside on the left when
        // x plus the penalty is greater than the edge.
        if (xPosition + precisionPenalty > floorLeft.transform.position.x)
        {
            return true;
        }
        return false;
    }

    private bool ballWillGoOutsideFromRightSide(float precisionPenalty)
    {
        GameObject floorRight = GameObject.Find("FloorRight").gameObject;
        float xPosition = GetXPositionWhenYIsZero();
        // The right floor edge bounds the lower x values.
        if (xPosition + precisionPenalty < floorRight.transform.position.x)
        {
            return true;
        }
        return false;
    }

    private float GetXPositionWhenYIsZero()
    {
        // The ball's x at z 0 is extended by velocityX times a flight time derived from f, which
        // uses the height reached there and gravity.
        float time = TimeWhenZIsZero();
        float c = -Physics.gravity.y * Mathf.Pow(time, 2);
        float yPosition = transform.position.y + GetComponent<PlayerController>().yAxisHitModifier + velocityY * time - c / 2;
        float xPosition = transform.position.x + GetComponent<PlayerController>().xAxisHitModifier + velocityX * time;
        float f = yPosition - (transform.position.y + GetComponent<PlayerController>().yAxisHitModifier) / time + c / 2;
        // The flight after the frontis takes no negative time; else, close to the frontis, the edge corrections never end.
        float flightTimeAfterFrontis = Mathf.Max(0, 2 * f / -Physics.gravity.y);
        return xPosition + velocityX * flightTimeAfterFrontis;
    }

    private void GetCorrectXvelocityForRightSide(float precisionPenalty)
    {
        bool ballInside = false;
        GameObject floorRight = GameObject.Find("FloorRight").gameObject;
        while (!ballInside)
        {
            // Each step adds 0.1 and projects the landing again. The loop stops once x plus the
            // penalty reaches floorRight.
            velocityX += 0.1f;
            float xWhenYIsZero = GetXPositionWhenYIsZero();
            if (xWhenYIsZero + precisionPenalty < floorRight.transform.position.x)
            {
                ballInside = false;
            }
            else
            {
                ballInside = true;
            }
        }
    }
     
    private void GetCorrectXvelocityForLeftSide(float precisionPenalty)
    {
        bool ballInside = false;
        GameObject floorLeft = GameObject.Find("FloorLeft").gameObject;
        while (!ballInside)
        {
            // The mirror image of the right-side loop: it steps down by 0.1 until x plus the
            // penalty is at or below floorLeft.
            velocityX -= 0.1f;
            float xWhenYIsZero = GetXPositionWhenYIsZero();
            if (xWhenYIsZero + precisionPenalty > floorLeft.transform.position.x)
            {
                ballInside = false;
            }
            else
            {
                ballInside = true;
            }
        }
    }

    /// <summary>
    /// Clears the velocity that normal shots accumulate, so the next hit starts from zero.
    /// </summary>
    public void ResetVelocity()
    {
        this.velocityX = 0f;
        this.velocityY = 0f;
        this.velocityZ = 0f;
    }
}

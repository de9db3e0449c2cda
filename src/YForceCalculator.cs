/*
 * Solves y0 + vy*t - g*t²/2 = target for vy, with t the time to reach z 0 at velocityZ plus power.
 * Each hit type aims at its own frontis marker found by name, and only HIGH and LOW add the
 * precision penalty to the target. Any other type returns 0. For example, with t 0.8 the drop term
 * is about 3.14, so a target 2 above the start gives vy of about 6.4.
 */
using UnityEngine;

public class YForceCalculator : MonoBehaviour
{
    public float GetYForceForPlayerWithHitTypeAndZvelocity(HIT_TYPE hitType, float velocityZ, float precisionPenalty)
    {
        // Uses the same flight time as the X and Z calculations, so all three axes meet at z 0
        // together.
        float time = transform.position.z / (velocityZ + GetComponent<PlayerData>().power);
        float c = -Physics.gravity.y * Mathf.Pow(time, 2);
        float velocityY = 0f;

        switch (hitType)
        {
            case HIT_TYPE.NORMAL:
                GameObject frontisMid = GameObject.Find("FrontisMid").gameObject;
                // The start height includes yAxisHitModifier, which is where SimpleHitController
                // places the ball.
                velocityY = (frontisMid.transform.position.y - (transform.position.y + GetComponent<PlayerController>().yAxisHitModifier) + c / 2) / time;
                break;
            case HIT_TYPE.HIGH:
                GameObject frontisTop = GameObject.Find("FrontisTop").gameObject;
                velocityY = (frontisTop.transform.position.y + precisionPenalty - (transform.position.y + GetComponent<PlayerController>().yAxisHitModifier) + c / 2) / time;
                break;
            case HIT_TYPE.LOW:
                GameObject frontisBot = GameObject.Find("FrontisBot").gameObject;
                velocityY = (frontisBot.transform.position.y + precisionPenalty - (transform.position.y + GetComponent<PlayerController>().yAxisHitModifier) + c / 2) / time;
                break;
            case HIT_TYPE.TWO_SIDES:
                GameObject frontisTwoSides = GameObject.Find("FrontisTwoSides").gameObject;
                velocityY = (frontisTwoSides.transform.position.y - (transform.position.y + GetComponent<PlayerController>().yAxisHitModifier) + c / 2) / time;
                break;
        }
        return velocityY;
    }
}

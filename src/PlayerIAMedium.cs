/*
 * Medium difficulty chooses hit type from the opponent's position. Each special hit is gated by
 * its own random roll against SPECIAL_HIT_PROBABILITY out of 10. An opponent near the front (z
 * below FRONT_EXPOSE_DISTANCE) gets TWO_SIDES or HIGH depending on their x, and a deep opponent (z
 * above REAR_EXPOSE_DISTANCE) gets LOW; otherwise the hit is NORMAL. The public fields can be set
 * in the inspector, and Hard overwrites them in its Start.
 */
using UnityEngine;

public class PlayerIAMedium : PlayerIA {

    public float SPECIAL_HIT_PROBABILITY = 3.5f;
    public float TWO_SIDES_LIMIT = -5;
    public int FRONT_EXPOSE_DISTANCE = 12;
    public int REAR_EXPOSE_DISTANCE = 24;
    public Vector3 defenseAbsolutePoint = new Vector3(-6, 0, 21);
    public int DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MAX = 15;
    public int DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MIN = 12;
    public int DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MAX = -1;
    public int DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MIN = -7;

    // Use this for initialization
    void Start()
    {
        base.Start();

    }

    public override int CalculateHitXForce()
    {
        // The upper bound is excluded, so the force is -10 to 3.
        return Random.Range(-10, 4);
    }

    public override Vector3 GetDefenseAbsolutePoint()
    {
        return this.defenseAbsolutePoint;
    }

    public override HIT_TYPE CalculateHitType()
    {
        HIT_TYPE type = HIT_TYPE.NORMAL;
        if (FrontExposedHitTypeRequired())
        {
            type = this.getHitTypeWhenFrontExposedHitIsRequired();
        }

        if (RearExposedHitTypeRequired())
        {
            // Checked after the front case, so LOW replaces a front result whenever both checks
            // pass.
            type = HIT_TYPE.LOW;
        }
        return type;
    }

    private bool FrontExposedHitTypeRequired()
    {
        
        if (Oponent.transform.position.z < FRONT_EXPOSE_DISTANCE && this.specialHitIsAllowed())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private bool RearExposedHitTypeRequired()
    {
        
        if (Oponent.transform.position.z > REAR_EXPOSE_DISTANCE && this.specialHitIsAllowed())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private HIT_TYPE getHitTypeWhenFrontExposedHitIsRequired()
    {
        // Example with the default limit of -5: an opponent at x -3 draws TWO_SIDES, and one at x
        // -6 draws HIGH.
        if (Oponent.transform.position.x > TWO_SIDES_LIMIT)
        {
            return HIT_TYPE.TWO_SIDES;
        }
        else
        {
            return HIT_TYPE.HIGH;
        }
    }

    private bool specialHitIsAllowed()
    {
        // Example: with 3.5 the roll passes about 35% of the time; with Hard's 7.5, about 75%.
        float probability = Random.Range(0f, 10f);
        if (probability < SPECIAL_HIT_PROBABILITY)
        {
            return true;
        }
        return false;
    }

    public override void CalculateDefenseAbsolutePoint()
    {
        // Integer ranges exclude the maximum, so with the defaults x falls in -7 to -2 and z in 12
        // to 14.
        this.defenseAbsolutePoint = new Vector3(Random.Range(DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MIN, DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MAX), 0, Random.Range(DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MIN, DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MAX));
    }
}

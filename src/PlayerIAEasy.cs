/*
 * Easy difficulty: a narrow random hit force, mostly NORMAL hits, and a random defense point
 * inside a wide box. Before each hit type is chosen, it sets an accuracy penalty on
 * PlayerAccuracyCalculator that grows with the team's kick count.
 */
using UnityEngine;

public class PlayerIAEasy : PlayerIA {

    private const float IA_ACUMULATION_PENALTY = -0.15f; //Penalty per kick
    private Vector3 defenseAbsolutePoint = new Vector3(-6, 0, 21);
    public int DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MAX = 21;
    public int DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MIN = 12;
    public int DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MAX = -1;
    public int DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MIN = -7;
    private const float TWO_SIDES_LIMIT = -5;

    public override int CalculateHitXForce()
    {
        // The upper bound is excluded, so the force is -2 to 1.
        return Random.Range(-2, 2);
    }

    public override Vector3 GetDefenseAbsolutePoint()
    {
        return this.defenseAbsolutePoint;
    }

    public override HIT_TYPE CalculateHitType()
    {
        setAccuracyPenalty();
        // Yields 0 to 8, so 8 of 9 rolls give NORMAL and 1 of 9 gives HIGH.
        int hitType = Random.Range(0, 9);
        HIT_TYPE hitTypeToReturn;
        if (hitType < 8)
        {
            hitTypeToReturn = HIT_TYPE.NORMAL;
        }
        else
        {
            hitTypeToReturn = HIT_TYPE.HIGH;
        }
        return hitTypeToReturn;
    }

    private void setAccuracyPenalty()
    {
        int teamHitCount = 0;
        if(this.PlayerTeam == TEAM.BLUE)
        {
            teamHitCount = currentGameStatus.blueTeamKickCount;
        }
        else
        {
            teamHitCount = currentGameStatus.redTeamKickCount;
        }
        // The penalty is 0 for zero or one kick. Example: 3 kicks give -0.15 × 3 = -0.45, and the
        // penalty keeps growing with more kicks.
        if(teamHitCount > 1)
        {
            this.transform.gameObject.GetComponent<PlayerAccuracyCalculator>().IAAacumulationPenalty = IA_ACUMULATION_PENALTY * teamHitCount;
        }
        else
        {
            this.transform.gameObject.GetComponent<PlayerAccuracyCalculator>().IAAacumulationPenalty = 0;
        }
    }

    public override void CalculateDefenseAbsolutePoint()
    {
        // Integer ranges exclude the maximum, so x falls in -7 to -2 and z in 12 to 20.
        this.defenseAbsolutePoint = new Vector3(Random.Range(DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MIN, DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MAX), 0, Random.Range(DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MIN, DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MAX));
    }
}

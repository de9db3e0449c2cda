/*
 * Hard difficulty reuses Medium's logic, raising the special-hit threshold to 7.5 out of 10 and
 * moving the two-sides limit to -6; the other values are reset to Medium's defaults, replacing any
 * inspector settings.
 */
using UnityEngine;

public class PlayerIAHard  : PlayerIAMedium {

    void Start()
    {
        // Medium's Start is private, so this call binds to PlayerIA.Start.
        base.Start();
        this.SPECIAL_HIT_PROBABILITY = 7.5f;
        this.TWO_SIDES_LIMIT = -6;
        this.FRONT_EXPOSE_DISTANCE = 12;
        this.REAR_EXPOSE_DISTANCE = 24;
        this.defenseAbsolutePoint = new Vector3(-6, 0, 21);
        this.DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MAX = 15;
        this.DEFENSE_ABSOLUTE_POSITION_VERTICAL_LIMIT_MIN = 12;
        this.DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MAX = -1;
        this.DEFENSE_ABSOLUTE_POSITION_HORIZONTAL_LIMIT_MIN = -7;
    }

}

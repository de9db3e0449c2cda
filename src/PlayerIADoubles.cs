/*
 * The doubles part of PlayerIA: a computer player's defence point is moved back for the defender
 * and towards the frontis for the forward, so the two partners cover different depths.
 */
using UnityEngine;

public abstract partial class PlayerIA {

    private void SetDoublesPositions(ref Vector3 point)
    {
        if (this.GetComponent<PlayerData>().position == PLAYER_POSITION.DEFENDER)
        {
            point = new Vector3(point.x, point.y, point.z + DOUBLES_DEFENDER_STANDAR_DISTANCE);
        }
        else
        {
            point = new Vector3(point.x, point.y, point.z - DOUBLES_FORWARD_STANDAR_DISTANCE);
        }
    }
}

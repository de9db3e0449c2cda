/*
 * Turns a player's hit position along Z and a hit type into a Z force read from fixed tables.
 * Start gathers the child transforms of the "Hit_Zones" object as zone boundaries.
 * GetZForceForPlayerPositionAndHitType first snaps the position to one of those boundaries and
 * stores it in currentZHitZone. A per-type method then finds that boundary's index in the zone
 * list and returns the table entry for it. Normal and high shots have ten entries, while low slow,
 * low fast and two-sided shots have five.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZForceCalculator : MonoBehaviour {

    /// <summary>
    /// Tables are indexed by zone order: entry n is used when the player's zone is
    /// ZAxisHitZones[n-1].
    /// </summary>
    private const float FORCE_NORMAL_1 = 2f;
    private const float FORCE_NORMAL_2 = 3f;
    private const float FORCE_NORMAL_3 = 5.8f;
    private const float FORCE_NORMAL_4 = 5f;
    private const float FORCE_NORMAL_5 = 6f;
    private const float FORCE_NORMAL_6 = 6f;
    private const float FORCE_NORMAL_7 = 7f;
    private const float FORCE_NORMAL_8 = 8f;
    private const float FORCE_NORMAL_9 = 8f;
    private const float FORCE_NORMAL_10 = 8f;

    private const float FORCE_HIGH_1 = 3f;
    private const float FORCE_HIGH_2 = 3f;
    private const float FORCE_HIGH_3 = 6f;
    private const float FORCE_HIGH_4 = 9f;
    private const float FORCE_HIGH_5 = 9f;
    private const float FORCE_HIGH_6 = 11f;
    private const float FORCE_HIGH_7 = 11f;
    private const float FORCE_HIGH_8 = 14f;
    private const float FORCE_HIGH_9 = 14f;
    private const float FORCE_HIGH_10 = 14f;

    private const float FORCE_LOW_SLOW_1 = 1f;
    private const float FORCE_LOW_SLOW_2 = 1f;
    private const float FORCE_LOW_SLOW_3 = 3f;
    private const float FORCE_LOW_SLOW_4 = 3f;
    private const float FORCE_LOW_SLOW_5 = 3f;

    private const float FORCE_LOW_FAST_1 = 5f;
    private const float FORCE_LOW_FAST_2 = 5f;
    private const float FORCE_LOW_FAST_3 = 8f;
    private const float FORCE_LOW_FAST_4 = 8f;
    private const float FORCE_LOW_FAST_5 = 8f;

    private const float FORCE_TWO_SIDES_1 = 5.5f;
    private const float FORCE_TWO_SIDES_2 = 5.5f;
    private const float FORCE_TWO_SIDES_3 = 6f;
    private const float FORCE_TWO_SIDES_4 = 7f;
    private const float FORCE_TWO_SIDES_5 = 7f;

    /// <summary>
    /// Filled in Start in the child order of "Hit_Zones"; that order decides which table entry each
    /// zone gets.
    /// </summary>
    public List<Transform> ZAxisHitZones = new List<Transform>();
    private float currentZHitZone;

    void Start () {
        InitZaxisHitZones();
    }

    void InitZaxisHitZones()
    {
        // GameObject.Find returns null when no active object has this name, and reading its
        // transform then throws.
        GameObject HitZones = GameObject.Find("Hit_Zones");
        foreach (Transform child in HitZones.transform)
        {
            ZAxisHitZones.Add(child);
        }
    }

    /// <summary>
    /// Keeps the Z of the last zone in list order that lies strictly below the position. With zones
    /// listed in ascending Z at 0, 2, 4 and 6, a position of 5 gives 4, and a position of exactly 4
    /// gives 2. A position at or below every zone returns 0.
    /// </summary>
    float GetZHitZoneFromPlayerHitPosition(float playerHitPosition)
    {
        float zHitZone = 0f;
        foreach (Transform hitZone in ZAxisHitZones)
        {
            if (playerHitPosition > hitZone.position.z)
            {
               zHitZone = hitZone.position.z;
            }
        }
        return zHitZone;
    }
    
    public float GetZForceForPlayerPositionAndHitType(float playerHitPosition, HIT_TYPE hitType, XY_POSITION ballPosition)
    {
        // Must run before the per-type lookups, which read currentZHitZone rather than their
        // parameter.
        currentZHitZone = GetZHitZoneFromPlayerHitPosition(playerHitPosition);
        // Result for any hit type not handled below.
        float ZforceForHitting = 11;
        switch (hitType) 
        {
            case HIT_TYPE.NORMAL:
                ZforceForHitting = GetZForceForNormalShotFromPlayerHitPosition(playerHitPosition);
            break;

            case HIT_TYPE.HIGH:
               ZforceForHitting = GetZForceForHighShotFromPlayerHitPosition(playerHitPosition);
            break;

            case HIT_TYPE.LOW:
               // Only a DOWN ball uses the slow table; any other Y position uses the fast one.
               if (ballPosition == XY_POSITION.DOWN){
                  ZforceForHitting = GetZForceForLowSlowShotFromPlayerHitPosition(playerHitPosition);
               }
               else {
                   ZforceForHitting = GetZForceForLowFastShotFromPlayerHitPosition(playerHitPosition);
               }
            break;

            case HIT_TYPE.TWO_SIDES:
               ZforceForHitting = GetZForceForTwoSidesShotFromPlayerHitPosition(playerHitPosition);
            break;

            default: 
            break;

        }

        return ZforceForHitting;
    }

    /// <summary>
    /// For the same zone at index 2, a normal shot gives 5.8, a high shot 6, a low slow shot 3, a
    /// low fast shot 8 and a two-sided shot 6.
    /// </summary>
    private float GetZForceForNormalShotFromPlayerHitPosition(float playerHitPosition)
    {
        float ZAxisNormalForce = 11f;

        // Exact float equality holds because currentZHitZone was copied from one of these
        // positions, and the first matching index wins when two zones share a Z. If no zone lay
        // below the hit, the value 0 matches only a zone placed at Z 0, and otherwise the 11
        // default stays. The chain reads indexes in order until it finds a match, so with fewer
        // than ten zones an unmatched value reaches a missing index and throws
        // ArgumentOutOfRangeException.
        if (currentZHitZone == ZAxisHitZones[0].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_1;
        }
        else if (currentZHitZone == ZAxisHitZones[1].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_2;
        }
        else if (currentZHitZone == ZAxisHitZones[2].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_3;
        }
        else if (currentZHitZone == ZAxisHitZones[3].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_4;
        }
        else if (currentZHitZone == ZAxisHitZones[4].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_5;
        }
        else if (currentZHitZone == ZAxisHitZones[5].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_6;
        }
        else if (currentZHitZone == ZAxisHitZones[6].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_7;
        }
        else if (currentZHitZone == ZAxisHitZones[7].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_8;
        }
        else if (currentZHitZone == ZAxisHitZones[8].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_9;
        }
        else if (currentZHitZone == ZAxisHitZones[9].position.z )
        {
            ZAxisNormalForce = FORCE_NORMAL_10;
        }
        return ZAxisNormalForce;
    }

    private float GetZForceForHighShotFromPlayerHitPosition(float playerHitPosition)
    {
        // Unlike the normal table, an unmatched zone gives 0 here rather than 11.
        float ZAxisHighForce = 0f;

        if (currentZHitZone == ZAxisHitZones[0].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_1;
        }
        else if (currentZHitZone == ZAxisHitZones[1].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_2;
        }
        else if (currentZHitZone == ZAxisHitZones[2].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_3;
        }
        else if (currentZHitZone == ZAxisHitZones[3].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_4;
        }
        else if (currentZHitZone == ZAxisHitZones[4].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_5;
        }
        else if (currentZHitZone == ZAxisHitZones[5].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_6;
        }
        else if (currentZHitZone == ZAxisHitZones[6].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_7;
        }
        else if (currentZHitZone == ZAxisHitZones[7].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_8;
        }
        else if (currentZHitZone == ZAxisHitZones[8].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_9;
        }
        else if (currentZHitZone == ZAxisHitZones[9].position.z )
        {
            ZAxisHighForce = FORCE_HIGH_10;
        }
        return ZAxisHighForce;
    }

    private float GetZForceForLowSlowShotFromPlayerHitPosition(float playerHitPosition)
    {
        float ZAxisLowForce = 0f;

        // Only the first five zones have entries, so a hit in the sixth zone or later returns 0.
        if (currentZHitZone == ZAxisHitZones[0].position.z )
        {
            ZAxisLowForce = FORCE_LOW_SLOW_1;
        }
        else if (currentZHitZone == ZAxisHitZones[1].position.z )
        {
            ZAxisLowForce = FORCE_LOW_SLOW_2;
        }
        else if (currentZHitZone == ZAxisHitZones[2].position.z )
        {
            ZAxisLowForce = FORCE_LOW_SLOW_3;
        }
        else if (currentZHitZone == ZAxisHitZones[3].position.z )
        {
            ZAxisLowForce = FORCE_LOW_SLOW_4;
        }
        else if (currentZHitZone == ZAxisHitZones[4].position.z )
        {
            ZAxisLowForce = FORCE_LOW_SLOW_5;
        }
        return ZAxisLowForce;
    }

    private float GetZForceForLowFastShotFromPlayerHitPosition(float playerHitPosition)
    {
        // Same five-zone limit and 0 fallback as the slow table, but with larger values: 5, 5, 8,
        // 8, 8 against 1, 1, 3, 3, 3.
        float ZAxisLowForce = 0f;

        if (currentZHitZone == ZAxisHitZones[0].position.z )
        {
            ZAxisLowForce = FORCE_LOW_FAST_1;
        }
        else if (currentZHitZone == ZAxisHitZones[1].position.z )
        {
            ZAxisLowForce = FORCE_LOW_FAST_2;
        }
        else if (currentZHitZone == ZAxisHitZones[2].position.z )
        {
            ZAxisLowForce = FORCE_LOW_FAST_3;
        }
        else if (currentZHitZone == ZAxisHitZones[3].position.z )
        {
            ZAxisLowForce = FORCE_LOW_FAST_4;
        }
        else if (currentZHitZone == ZAxisHitZones[4].position.z )
        {
            ZAxisLowForce = FORCE_LOW_FAST_5;
        }
        return ZAxisLowForce;
    }

    private float GetZForceForTwoSidesShotFromPlayerHitPosition(float playerHitPosition)
    {
        // Five entries rising from 5.5 to 7; any other zone gives 0.
        float ZAxisTwoSidesForce = 0f;

        if (currentZHitZone == ZAxisHitZones[0].position.z )
        {
            ZAxisTwoSidesForce = FORCE_TWO_SIDES_1;
        }
        else if (currentZHitZone == ZAxisHitZones[1].position.z )
        {
            ZAxisTwoSidesForce = FORCE_TWO_SIDES_2;
        }
        else if (currentZHitZone == ZAxisHitZones[2].position.z )
        {
            ZAxisTwoSidesForce = FORCE_TWO_SIDES_3;
        }
        else if (currentZHitZone == ZAxisHitZones[3].position.z )
        {
            ZAxisTwoSidesForce = FORCE_TWO_SIDES_4;
        }
        else if (currentZHitZone == ZAxisHitZones[4].position.z )
        {
            ZAxisTwoSidesForce = FORCE_TWO_SIDES_5;
        }
        return ZAxisTwoSidesForce;
    }
}

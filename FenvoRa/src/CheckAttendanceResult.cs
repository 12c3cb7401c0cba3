/*
 * Outcomes of an attendance check; Success is the default value 0.
 */
using UnityEngine;

public enum CheckAttendanceResult
{
    Success,
    ServerError,
    TimeNotPast,
    MaxReached,
    ShouldSubstituteReward
}

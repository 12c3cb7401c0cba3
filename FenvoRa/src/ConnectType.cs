/*
 * Modes for account connection: normal, or choosing the current or the target account.
 */
using UnityEngine;

public enum ConnectType
{
    Normal             = 0,
    ChooseCurrent = 1,
    ChooseTarget       = 2
}

/*
 * Describes one tank choice: id, background sprite, open flag and openLevel value.
 */
using UnityEngine;

public struct WaterTankSelectData
{
    public int tankID;
    public Sprite bgSprite;
    public bool open;
    public int openLevel;
}

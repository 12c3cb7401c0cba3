/*
 * Saved record of one placed deco, mapped to the UserAquariumDecoTable SQLite table. SetData
 * copies the game-side fields into it and leaves id and userSavedDataType unchanged.
 */
using System;
using UnityEngine;

[Serializable]
[SQLite.Table("UserAquariumDecoTable")]
public class UserAquariumDecoData
{
    public Guid id;

    public int decoID;

    public int tankID;

    public DecoVector3 position;

    public DecoVector3 scale;

    public bool onForward;

    internal void SetData(AquariumDecoData data)
    {
        decoID = data.decoId;
        tankID = data.tankID;
        position = data.position;
        scale = data.scale;
        onForward = data.onForward;
    }

    /// <summary>
    /// A UserAquariumDataType value.
    /// </summary>
    public int userSavedDataType;
}

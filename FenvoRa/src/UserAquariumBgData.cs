/*
 * SQLite table row with a Guid id that ties an aquarium background id to a tank id.
 */
using System;

[Serializable]
[SQLite.Table("UserAquariumBgTable")]
public class UserAquariumBgData
{
    public Guid id;
    public int bgID;
    public int tankID;

    /// <summary>
    /// A UserAquariumDataType value.
    /// </summary>
    public int userSavedDataType;
}

using System;
using System.Collections.Generic;

/// <summary>
/// The player's costume choices: the selected costume and which costumes are unlocked, one slot per
/// E.CostumeType value.
/// </summary>
public class PrefsRoot
{
    public static PrefsRoot current = new PrefsRoot();

    public class UserData
    {
        public E.CostumeType currentCostumeType;
    }

    public class PossessionCostumeData
    {
        public E.CostumeType currentCostumeType;
        public List<bool> unlockedList = new List<bool>(new bool[Enum.GetValues(typeof(E.CostumeType)).Length]);
    }

    public UserData userData = new UserData();
    public PossessionCostumeData possessionCostumeData = new PossessionCostumeData();
}

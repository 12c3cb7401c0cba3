using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Letters the characters send on given days. A letter is a mail data key (MailTable); sending one
/// adds it to Global.mailIndexList, which is saved with the server data.
/// </summary>
public class Mailbox
{
    public const int letterDay2_ship0_1 = 1;
    public const int letterDay2_ship1_1 = 2;
    public const int letterDay2_ship2_1 = 3;
    public const int letterDay2_ship3_1 = 4;
    public const int letterDay2_ship4_1 = 5;
    public const int letterDay3_ship0_1 = 6;
    public const int letterDay3_ship1_1 = 7;
    public const int letterDay3_ship2_1 = 8;
    public const int letterDay3_ship2_2 = 9;
    public const int letterDay3_ship3_1 = 10;
    public const int letterDay3_ship3_2 = 11;
    public const int letterDay3_ship4_1 = 12;

    private static Mailbox _instance;
    public static Mailbox Instance
    {
        get
        {
            if (_instance == null)
                _instance = new Mailbox();
            return _instance;
        }
    }

    /// <summary>
    /// The senders: one character per ship id, each with the letters it sends.
    /// </summary>
    private static Dictionary<int, List<int>> characterList;

    /// <summary>
    /// The letters in the mailbox, read from the mail table in table order.
    /// </summary>
    public List<Mail.Info> letters = new List<Mail.Info>();

    public static void InitCharacterList()
    {
        characterList = new Dictionary<int, List<int>>
        {
            { 0, new List<int> { letterDay2_ship0_1, letterDay3_ship0_1 } },
            { 1, new List<int> { letterDay2_ship1_1, letterDay3_ship1_1 } },
            { 2, new List<int> { letterDay2_ship2_1, letterDay3_ship2_1, letterDay3_ship2_2 } },
            { 3, new List<int> { letterDay2_ship3_1, letterDay3_ship3_1, letterDay3_ship3_2 } },
            { 4, new List<int> { letterDay2_ship4_1, letterDay3_ship4_1 } },
        };
    }

    /// <summary>
    /// A letter already in the mailbox is not added twice.
    /// </summary>
    public static void AddNewMail(int letter)
    {
        if (Global.AddMail(letter))
        {
            Debug.Log("[mail] new letter " + letter);
            Instance.UpdateLetters("new");
        }
    }

    public void UpdateLetters(string reason)
    {
        DBManager.GetMailInfos(Global.mailIndexList, out letters);
        Debug.Log("[mail] " + letters.Count + " letters" + (string.IsNullOrEmpty(reason) ? "" : " (" + reason + ")"));
    }
}

using UnityEngine;

/// <summary>
/// The player's character outside the dive; ShowDialogue shows its line (null hides it).
/// </summary>
public class PlayerController
{
    static PlayerController _instance;
    public static PlayerController instance { get { return _instance ?? (_instance = new PlayerController()); } }

    public string dialogue;

    public void ShowDialogue(string text)
    {
        dialogue = text;
    }
}

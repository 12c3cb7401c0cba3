using UnityEngine;

/// <summary>
/// The boss fight's log: each part eaten, and the score of the fight.
/// </summary>
public static class BattleLogManager
{
    private static int _score;

    public static void Eat(uint fishType, Vector2 position, Quaternion rotation)
    {
        Debug.Log("eat: " + fishType + " at " + position);
    }

    public static void Eat(int score)
    {
        _score += score;
        Debug.Log("eat score: " + score + " (" + _score + ")");
    }
}

/*
 * Contract for aquarium touch input: down and hold carry a position, up does not.
 */
using UnityEngine;

public interface IAquariumInputHandler
{
    void OnDown(Vector2 touchPosition);
    void OnUp();
    void OnHold(Vector2 touchPosition);
    bool Enabled();
}

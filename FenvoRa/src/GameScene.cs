using UnityEngine;

/// <summary>
/// The dive scene's parts for the rocket gun: its aim indicator and the rocket harpoon prefabs.
/// </summary>
public class GameScene : MonoBehaviour
{
    public class Indicator
    {
        public bool isOn;

        public void Off()
        {
            isOn = false;
        }
    }

    public Indicator indicator = new Indicator();

    public RocketHarpoon _prfRocketHarpoon;

    public RocketHarpoon _prfRocketHarpoonMk2;
}

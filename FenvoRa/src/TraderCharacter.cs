using UnityEngine;

/// <summary>
/// The trader who visits the home island.
/// </summary>
public class TraderCharacter : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;

    public void LoadDefaultCharacter()
    {
        spriteRenderer.sprite = Resources.Load<Sprite>("Trader/trader_default");
    }
}

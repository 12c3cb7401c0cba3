/*
 * Shows the bridges that lead to an island on the stage-select screen, along with their open and
 * close animations. SetBridgeOpen sets the still state of every bridge. ShowBridgeOpenAnimation
 * opens one bridge with a particle burst and a punch. OpenIsland either enables the island at once
 * or builds one sequence that snaps each bridge in place and then shakes the island. Both
 * animation methods return a YieldInstruction so a caller's coroutine can wait for them, or null
 * when there is nothing to wait for.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StageSelectNyantlantisButton : MonoBehaviour
{
    [SerializeField]
    private List<Image> _bridgeImages;
    [SerializeField]
    private ParticleSystem _bridgeOpenParticle;
    [SerializeField]
    private Material _defaultMateiral;
    [SerializeField]
    private Material _colorShiftMaterial;
    [SerializeField]
    private StageSelectNyantlantisIsland _island;

    /// <summary>
    /// Bridges below maxIndex stand; the rest show as not yet built.
    /// </summary>
    public void SetBridgeOpen(int maxIndex)
    {
        // Example: maxIndex 2 with four bridges opens 0 and 1 and closes 2 and 3; zero or less
        // closes all of them, and Count or more opens all.
        for (int i = 0; i < this._bridgeImages.Count; i++)
        {
            if (i < maxIndex)
                this.SetBridgeImageToOpen(this._bridgeImages[i]);
            else
                this.SetBridgeImageToClose(this._bridgeImages[i]);
        }
    }

    private void SetBridgeImageToClose(Image image)
    {
        image.material = this._colorShiftMaterial;
        // Closed bridges use the color-shift material at half alpha.
        image.color = new Color(1f, 1f, 1f, 0.5f);
    }

    private void SetBridgeImageToOpen(Image image)
    {
        image.material = this._defaultMateiral;
        // White also sets alpha back to 1, undoing the closed look.
        image.color = Color.white;
    }

    public YieldInstruction ShowBridgeOpenAnimation(int bridgeIndex)
    {
        if (bridgeIndex < 0 || bridgeIndex >= this._bridgeImages.Count)
        {
            // Yielding null in a coroutine only waits one frame.
            return null;
        }
        Image bridgeImage = this._bridgeImages[bridgeIndex];
        // The particle moves to the bridge's world position before Play, so the burst appears on
        // that bridge.
        this._bridgeOpenParticle.transform.position = bridgeImage.transform.position;
        this._bridgeOpenParticle.Play();
        this.SetBridgeImageToOpen(bridgeImage);
        // Pulses the scale by 0.3 over 0.3 s with 10 vibrations and elasticity 1.
        return bridgeImage.transform.DOPunchScale(Vector3.one * 0.3f, 0.3f, 10, 1f).WaitForCompletion();
    }

    public void HideIsland()
    {
        this._island.SetToNotOpen();
    }

    public YieldInstruction OpenIsland(bool withAnimation)
    {
        if (!withAnimation)
        {
            // Without animation, the island is enabled only when it is assigned, and nothing is
            // returned to wait on.
            if (this._island != null)
            {
                this._island.SetToEnabled();
            }
            return null;
        }

        Sequence s = DOTween.Sequence();
        for (int i = 0; i < this._bridgeImages.Count; i++)
        {
            Image bridgeImage = this._bridgeImages[i];
            // Bridges run one after another: each one scales to 12.8 x 9.2 in 0.08 s, then a
            // callback sets scale 1, native size and local y 374. bridgeImage is declared inside
            // the loop, so each callback captures its own image.
            s.Append(DOTween.Sequence()
                .Append(bridgeImage.transform.DOScaleX(12.8f, 0.08f).SetEase(Ease.OutCirc))
                .Join(bridgeImage.transform.DOScaleY(9.2f, 0.08f).SetEase(Ease.OutCirc))
                .AppendCallback(() =>
                {
                    bridgeImage.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                    bridgeImage.SetNativeSize();
                    bridgeImage.transform.localPosition = new Vector3(0, 374.0f, 0);
                }));

            // Only after the last bridge does the island shake. With an empty list this block
            // never runs, so SetToEnabled is not reached on this path.
            if (i == this._bridgeImages.Count - 1)
            {
                s.AppendInterval(0.5f);
                // Join places the tween at the start of the interval just appended, so it plays
                // during that pause. Its target y is read when the sequence is built, not when it
                // plays.
                s.Join(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y + 5.0f, 0.1f));
                s.AppendCallback(() => this._island.PlayLandingSfx());
                s.AppendInterval(0.1f);
                s.Join(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y - 5.0f, 0.1f));
                s.AppendInterval(0.1f);
                s.Append(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y + 5.0f, 0.1f));
                s.AppendInterval(0.1f);
                s.Join(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y - 5.0f, 0.1f));
                s.AppendInterval(0.1f);
                s.Append(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y + 5.0f, 0.1f));
                // The island is enabled partway through the shake, before the last moves.
                s.AppendCallback(() => this._island.SetToEnabled());
                s.AppendInterval(0.2f);
                s.Join(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y - 5.0f, 0.1f));
                s.Join(this._island.GetComponent<RectTransform>().DOAnchorPosY(this._island.GetComponent<RectTransform>().position.y - 5.0f, 0.1f));
            }
        }

        // The caller waits for every bridge and the whole shake.
        return s.WaitForCompletion();
    }
}

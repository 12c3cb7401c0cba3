/*
 * Component holding two UI Outline references for combo text.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ComboText : MonoBehaviour
{
    public Outline outline1;
    public Outline outline2;
}

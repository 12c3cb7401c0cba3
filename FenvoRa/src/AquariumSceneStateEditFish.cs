/*
 * Fish-edit mode for the aquarium scene; entering, leaving, pressing a deco, clicking a fish and
 * pressing back each return immediately, and the inherited empty-area and deco-release handlers do
 * nothing too.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class AquariumSceneStateEditFish : AquariumSceneState
{
    public override void OnDownDeco(AquariumScene scene, AquariumDeco clickedDeco)
    {
        return;
    }

    public override void OnClickFish(AquariumScene scene, AquariumFish clickedFish)
    {
        return;
    }

    public override void OutMode(AquariumScene scene)
    {
        return;
    }

    public override void SetState(Type previousStateType, AquariumScene scene, params object[] parameters)
    {
        return;
    }

    public override void OnBackButtonClicked(AquariumScene scene)
    {
        return;
    }
}

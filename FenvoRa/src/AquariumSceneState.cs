/*
 * Defines the calls an aquarium scene makes on its current mode: entry with the previous mode's
 * type and loose parameters, exit, and touch or back-button events; empty-area, back-button and
 * deco-release handlers do nothing unless a mode overrides them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class AquariumSceneState
{
    public abstract void SetState(Type previousStateType, AquariumScene scene, params object[] parameters);

    public abstract void OutMode(AquariumScene scene);

    public virtual void OnUpEmptyArea(AquariumScene scene)
    {
        return;
    }

    public virtual void OnHoldEmptyArea(Vector2 touchedPosition, AquariumScene scene)
    {
        return;
    }

    public virtual void OnDownEmptyArea(Vector2 touchedPosition, AquariumScene aquariumScene)
    {
        return;
    }

    public virtual void OnBackButtonClicked(AquariumScene scene)
    {
        return;
    }

    public virtual void OnUpDeco(AquariumScene aquariumScene, AquariumDeco touchedDeco)
    {
        return;
    }

    public abstract void OnDownDeco(AquariumScene scene, AquariumDeco clickedDeco);

    public abstract void OnClickFish(AquariumScene scene, AquariumFish clickedFish);

    /// <summary>
    /// Static, so one map keyed by state type is shared by every subclass.
    /// </summary>
    private static Dictionary<Type, AquariumSceneState> _instanceDict;
}

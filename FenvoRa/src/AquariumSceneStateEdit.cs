/*
 * Edit mode for the aquarium scene: every override here, from entry and exit to deco press, fish
 * click and back button, returns at once, as do the inherited empty-area and deco-release
 * handlers.
 */
using System;

public class AquariumSceneStateEdit : AquariumSceneState
{
    public override void OnDownDeco(AquariumScene scene, AquariumDeco clickedDeco)
    {
        return;
    }

    public override void SetState(Type previousStateType, AquariumScene scene, params object[] parameters)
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

    public override void OnBackButtonClicked(AquariumScene scene)
    {
        return;
    }
}

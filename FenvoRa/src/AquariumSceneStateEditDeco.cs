/*
 * Decoration-edit mode for the aquarium scene; its five overrides return without acting, and the
 * inherited empty-area and deco-release handlers also do nothing.
 */
using System;

public class AquariumSceneStateEditDeco : AquariumSceneState
{
    public override void SetState(Type previousStateType, AquariumScene scene, params object[] parameters)
    {
        return;
    }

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

    public override void OnBackButtonClicked(AquariumScene scene)
    {
        return;
    }

    /// <summary>
    /// Each instance of this mode carries its own decoration reference.
    /// </summary>
    private AquariumDeco _currEditDeco;
}

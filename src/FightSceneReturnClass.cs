/// <summary>
/// Carries across scene loads whether the menu is entered back from a race, and what to show then.
/// </summary>
public static class FightSceneReturnClass
{
    public static bool active;
    public static ReturnType type;
}

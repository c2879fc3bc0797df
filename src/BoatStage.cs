/// <summary>
/// States a boat moves through, from stopped to nitro to dead.
/// </summary>
public enum BoatStage
{
    Stop,
    Normal,
    Brake,
    NITRO,
    Dead,
}

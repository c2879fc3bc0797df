//TAG.cs
public class TAG
{
    /// <summary>
    /// Tag names kept as static strings; they are neither const nor readonly, so any code can
    /// reassign them.
    /// </summary>
    public static string Player = "Player";
    public static string Enemy = "Enemy";
    public static string Ground = "Ground";
    public static string Nitro = "Nitro";
    public static string Boat = "Boat";
    public static string Water = "Water";
    public static string Gold = "Gold";
    public static string Swap = "Swap";
    public static string Defence = "Defence";
    public static string Wall = "Wall";


}

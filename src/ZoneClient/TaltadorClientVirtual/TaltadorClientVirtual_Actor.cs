namespace SolleDex.ZoneClient.TaltadorClientVirtual
{
    /// <summary>
    /// Client-side view of the player's own unit; it reads the same player visible data as any
    /// other player.
    /// </summary>
    public class TaltadorClientVirtual_Actor : TaltadorClientVirtual_Player
    {
    }
}

/// <summary>
/// A type whose stats are recomputed through one call.
/// </summary>
public interface UpdateInforInterface
{
    void InforUpdate();
}

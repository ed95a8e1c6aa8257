/// <summary>
/// A type that displays its information through one call.
/// </summary>
public interface InFormationInterface
{
    void DisplayInfomation();
}

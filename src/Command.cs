/// <summary>
/// Base type for an action held back until its holder calls Execute.
/// </summary>
public abstract class Command
{
    public abstract void Execute();
}

/*
 * Wraps a delegate so it can run wherever a Command is expected.
 */
using System;

public class ActionCommand : Command
{
    private Action act;

    public ActionCommand(Action act)
    {
        this.act = act;
    }

    public override void Execute()
    {
        this.act();
    }
}

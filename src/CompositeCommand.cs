using System.Collections;
using System.Collections.Generic;

public class CompositeCommand : Command
{
	private Queue<Command> commandQueue = new Queue<Command>();

	public override void Execute()
	{
	}
}

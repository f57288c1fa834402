/*
 * Queues commands and runs them in the order they were added when executed.
 */
using System.Collections;
using System.Collections.Generic;

public class CompositeCommand : Command
{
	private Queue<Command> commandQueue = new Queue<Command>();

	public override void Execute()
	{
		while (commandQueue.Count > 0)
		{
			// Dequeuing while running empties the queue, so a second Execute runs nothing unless
			// commands are added again.
			commandQueue.Dequeue().Execute();
		}
	}

	public void AddCommand(Command command)
	{
		commandQueue.Enqueue(command);
	}
}

// Stand-in for the MNPopup asset's native popup: Show writes it to standard output. A console has no
// popup buttons to press, so the callbacks are not kept; the buttons' names are shown.
using System;
using System.Collections.Generic;

public class MNPopup
{
	readonly string title;
	readonly string message;
	readonly List<string> actions = new List<string>();

	public MNPopup(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public void AddAction(string name, Action callback) => actions.Add(name);

	public void AddDismissListener(Action callback) { }

	public void Show() => Console.WriteLine("[" + title + "] " + message + " [" + string.Join("] [", actions) + "]");
}

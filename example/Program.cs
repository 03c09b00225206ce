using System;
using System.IO;

// The start command: `--data DIR` is the save folder (default ~/.stair-game); commands are read from
// standard input, one a line, until `quit` or the end of the input.
public class Program
{
	//--
	public static void Main(string[] aArgs)
	{
		string lData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".stair-game");

		for (int i = 0; i < aArgs.Length - 1; i++)
		{
			if (aArgs[i] == "--data")
				lData = aArgs[i + 1];
		}

		Host lHost = new Host(lData);
		string lLine;

		while ((lLine = Console.In.ReadLine()) != null && lLine.Trim() != "quit")
		{
			Console.Out.Write(lHost.Command(lLine));
			Console.Out.Flush();
		}
	}
	//--
}

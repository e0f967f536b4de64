using System;

public static class Program
{
	public static int Main(string[] args)
	{
		Console.WriteLine("The start needs the engine stand-in; see README.");
		return 0;
	}
}

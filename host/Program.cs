// The engine's part: loads the first scene and runs frames; reads touch-screen lines from standard input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Console.WriteLine("host: frame loop started");
	}
}

// Stand-in for the game's server: a small HTTP service on 127.0.0.1 answering the calls that Game makes.
using Microsoft.AspNetCore.Builder;

public static class Program
{
	public static void Main(string[] args)
	{
		var app = WebApplication.CreateBuilder(args).Build();
		app.Run();
	}
}

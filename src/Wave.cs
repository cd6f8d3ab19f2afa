/*
 * Holds one wave's enemies, each built from one entry of the JSON enemies.
 */
using System.Collections.Generic;
using System.Linq;

public class Wave
{
	public List<Enemy> enemies = new List<Enemy>();

	public Wave()
	{
	}

	public Wave(GameJSON.Enemy[] data)
	{
		enemies = data.Select(e => new Enemy(e)).ToList();
	}
}

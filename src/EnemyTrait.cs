using System.Collections.Generic;

/// <summary>
/// A lasting quality of one enemy, kept in EnemyInstance.trait. Its save block is a length word
/// followed by that many words: its index in initEnemyTrait, then its own state. Load gets the
/// words after the length back.
/// </summary>
public abstract class EnemyTrait
{
	/// <summary>
	/// Positions are the indices written into saves, so entries are only ever appended. Whoever
	/// builds a trait from this table sets its id to the index used.
	/// </summary>
	public static EnemyTraitDelegate[] initEnemyTrait = new EnemyTraitDelegate[]
	{
		() => new WillNotDisappearTrait(),
	};

	public int id;
	public EnemyInstance _enemyInstance;

	public virtual void Activate(EnemyInstance enemyInstance)
	{
		_enemyInstance = enemyInstance;
	}

	public void Save(int[] saveArray, ref int saveArrayCounter)
	{
		List<int> state = new List<int> { id };
		SaveState(state);
		saveArray[saveArrayCounter++] = state.Count;
		state.CopyTo(saveArray, saveArrayCounter);
		saveArrayCounter += state.Count;
	}

	/// <summary>
	/// Restores the state from a saved block and activates the trait on the enemy.
	/// </summary>
	public void Load(int[] saveArray, EnemyInstance enemyInstance)
	{
		id = saveArray[0];
		LoadState(saveArray, 1);
		Activate(enemyInstance);
	}

	// A trait with state appends it here and reads it back from the given position.
	protected virtual void SaveState(List<int> state) { }
	protected virtual void LoadState(int[] saveArray, int start) { }
}

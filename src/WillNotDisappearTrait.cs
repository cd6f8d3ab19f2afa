using UnityEngine;

/// <summary>
/// The enemy's body stays on the field after it dies. Once dead it is kept in a free-save record
/// (SO_BossCannotDie: monster id, then x in thousandths), from which ForceLoad redraws the fallen
/// body in a restored battle.
/// </summary>
public class WillNotDisappearTrait : EnemyTrait
{
	int monsterId;
	int x1000;

	public override void Activate(EnemyInstance enemyInstance)
	{
		base.Activate(enemyInstance);
		enemyInstance.willNotDisappearAfterDead = true;
		enemyInstance.dieEvent += DieFunc;
	}

	void DieFunc(EnemyInstance enemyInstance)
	{
		monsterId = enemyInstance.mData.mData.monsterId;
		x1000 = (int)(enemyInstance.x * 1000f);
		RestoreGameplay.freeSaveEvent += FreeSave;
	}

	void FreeSave(int[] saveArray, ref int saveArrayCounter)
	{
		saveArray[saveArrayCounter++] = 2;
		saveArray[saveArrayCounter++] = (int)UniqueFreeSaveID.SO_BossCannotDie;
		saveArray[saveArrayCounter++] = monsterId;
		saveArray[saveArrayCounter++] = x1000;
	}

	public void partialActivate(int[] saveData)
	{
		monsterId = saveData[0];
		x1000 = saveData[1];
		Labyrinth.Draw3DEnemyWithShadow(monsterId, x1000 / 1000f).parent = RestoreGameplay.gameObjectDestoryEachGameT;
		RestoreGameplay.freeSaveEvent += FreeSave;
	}
}

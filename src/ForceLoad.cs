/*
 * Restores saved enemy attributes and a boss trait at load time by fetching each listed save ID's
 * stored int arrays and passing every array to that ID's restorer. Restored attributes collect in
 * forceLoadedEnemyAttribute, which Load adds to on each call.
 */
using System.Collections.Generic;

public class ForceLoad
{
	public static List<EnemyAttribute> forceLoadedEnemyAttribute = new List<EnemyAttribute>();

	private static UniqueFreeSaveID[] forceLoadID = new UniqueFreeSaveID[]
	{
		UniqueFreeSaveID.BombGemV2EA,
		UniqueFreeSaveID.SO_BossCannotDie
	};

	public static void Load()
	{
		for (int i = 0; i < ForceLoad.forceLoadID.Length; i++)
		{
			int[][] freeSaveDatas = RestoreGameplay.GetFreeSaveDatas(ForceLoad.forceLoadID[i]);
			// IDs with no saved data are skipped.
			if (freeSaveDatas != null)
			{
				switch (ForceLoad.forceLoadID[i])
				{
				case UniqueFreeSaveID.BombGemV2EA:
				{
					for (int j = 0; j < freeSaveDatas.Length; j++)
					{
						ForceLoad.BombGemV2EA(freeSaveDatas[j]);
					}
					break;
				}
				case UniqueFreeSaveID.SO_BossCannotDie:
				{
					for (int k = 0; k < freeSaveDatas.Length; k++)
					{
						ForceLoad.SO_BossCannotDie(freeSaveDatas[k]);
					}
					break;
				}
				default:
					break;
				}
			}
		}
	}

	private static void BombGemV2EA(int[] saveData)
	{
		// saveData[0] selects the attribute factory. When the result is not itself a BombGemV2EA,
		// the first one inside a MultiEnemyAttributeEA is activated instead. The outer attribute
		// is the one that gets stored.
		EnemyAttribute enemyAttribute = EnemyAttribute.initEnemyAttribute[saveData[0]]();
		BombGemV2EA bombGemV2EA = enemyAttribute as BombGemV2EA;
		if (bombGemV2EA == null)
		{
			MultiEnemyAttributeEA multiEnemyAttributeEA = enemyAttribute as MultiEnemyAttributeEA;
			for (int i = 0; i < multiEnemyAttributeEA._enemyAttributes.Length; i++)
			{
				bombGemV2EA = (multiEnemyAttributeEA._enemyAttributes[i] as BombGemV2EA);
				if (bombGemV2EA != null)
				{
					break;
				}
			}
		}
		bombGemV2EA.PartialActivate(saveData);
		ForceLoad.forceLoadedEnemyAttribute.Add(enemyAttribute);
	}

	private static void SO_BossCannotDie(int[] saveData)
	{
		new WillNotDisappearTrait().partialActivate(saveData);
	}
}

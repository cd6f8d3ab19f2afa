/*
 * Lets the player pick another party member and clear its active-skill cooldown. Activate shows a
 * dialog of cloned member models. Each tappable clone calls the closure at its own index, which
 * stores that index, hides the dialog and calls ResetSkill. The clone order must therefore match
 * Labyrinth.LevelPlayerMonster.
 */
using UnityEngine;

public class ResetActiveSkill : ActiveSkill
{
	private System.Action[] returnIndexDelegate;

	/// <summary>
	/// Index of the chosen member; stays -1 until a clone is tapped.
	/// </summary>
	private int selectedIndex = -1;

	public ResetActiveSkill()
	{

	}
	
	public override void Activate(PlayerMonsterInstance playerMonsterInstance)
	{
		returnIndexDelegate = new System.Action[]{
			() =>
			{
				selectedIndex = 0;
				DialogBuilder.Hide();
				ResetSkill();
			},
			() =>
			{
				selectedIndex = 1;
				DialogBuilder.Hide();
				ResetSkill();
			},
			() =>
			{
				selectedIndex = 2;
				DialogBuilder.Hide();
				ResetSkill();
			},
			() =>
			{
				selectedIndex = 3;
				DialogBuilder.Hide();
				ResetSkill();
			},
			() =>
			{
				selectedIndex = 4;
				DialogBuilder.Hide();
				ResetSkill();
			},
			() =>
			{
				selectedIndex = 5;
				DialogBuilder.Hide();
				ResetSkill();
			}
		};

		AudioController.sfx.Play(Sound1.instance.useBasicActiveSkill);
		Transform[] array = new Transform[Labyrinth.LevelPlayerMonster.Count];
		for (int i = 0; i < array.Length; i++)
		{
			array[i] = (Transform)UnityEngine.Object.Instantiate(Labyrinth.LevelPlayerMonster[i].playerMonsterR.transform);
			array[i].localScale *= 120f;
			// Members with no cooldown left, and the caster, are greyed out with a copied material
			// and get no button, so they cannot be chosen.
			if ((Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound == 0) || (Labyrinth.LevelPlayerMonster[i] == playerMonsterInstance))
			{
				Material material = new Material(Labyrinth.LevelPlayerMonster[i].playerMonsterR.material);
				material.shader = ShaderLib.instance.shapeShader;
				material.color = new Color(100f / 255f, 100f / 255f, 100f / 255f, 1f);
				array[i].renderer.material = material;
			}
			else
			{
				// Clone i is wired to returnIndexDelegate[i], whose closure selects member i.
				array[i].gameObject.AddComponent<Button>().onTap = returnIndexDelegate[i];
				array[i].gameObject.AddComponent<BoxCollider>();
			}
		}

		SubDialogObject.AddText("sdkjfhskdf hlkjsdfh lksafkladh kshadf klshfkjshfklshf kjlsdhfksf kds", 1.5f, 1.1f);
		SubDialogObject.AddYSpace(20f);
		SubDialogObject.AddGO(array, 5f);
		SubDialogObject.AddYSpace(10f);
		DialogBuilder dialogBuilder = new DialogBuilder();
		dialogBuilder.AddLinearSubView_V(SubDialogObject.GetResultAndClear().gameObject);
		dialogBuilder.Show();
	}

	public override bool CheckCanUse()
	{
		for (int i = 0; i < Labyrinth.LevelPlayerMonster.Count; i++)
		{
			// The skill can be used when any member still has a cooldown running.
			if (Labyrinth.LevelPlayerMonster[i].mData.currentActiveSkillRound != 0)
			{
				return true;
			}
		}
		return false;
	}

	private void ResetSkill()
	{
		AudioController.sfx.Play(Sound1.instance.mitigateDefenceEachRound);
		// selectedIndex was set by the tapped closure just before this call.
		Labyrinth.LevelPlayerMonster[selectedIndex].MakeCDZeroWithEffect();
	}
}

/// <summary>
/// Bundles several passive skills into one and forwards Activate, DeActivate, ReInit, Save and Load
/// to each child in array order. Save and Load share the counter by reference, so each child reads
/// or writes its own slots in turn, and both passes must keep the same order. A null save array
/// makes Load return at once, so the children keep their current state.
/// </summary>
public class MultiPassiveSkill : PassiveSkill2 
{
	public PassiveSkill2 []_passiveSkillArray;
	
	public MultiPassiveSkill(PassiveSkill2 [] passiveSkill, int activePriority = 0)
	{
		_passiveSkillArray = passiveSkill;
		activatePSPriority = activePriority;
	}

    public override void Activate(PlayerMonsterInstance caster)
    {
		for (int i = 0; i < _passiveSkillArray.Length; i++)
		{
			_passiveSkillArray[i].Activate(caster);
		}	            
    }

    public override void DeActivate(PlayerMonsterInstance caster)
    {
		for (int i = 0; i < _passiveSkillArray.Length; i++)
		{
			_passiveSkillArray[i].DeActivate(caster);
		}	    
    }
	
	public override void ReInit()
	{
		for (int i = 0; i < _passiveSkillArray.Length; i++)
		{
			_passiveSkillArray[i].ReInit();
		}
	}
	
	public override void Save(int[] saveArray, ref int saveArrayCounter)
	{
		for (int i = 0; i < _passiveSkillArray.Length; i++)
		{
			_passiveSkillArray[i].Save(saveArray, ref saveArrayCounter);
		}
	}
	
	public override void Load(int[] saveArray, ref int saveArrayCounter)
	{
		if(saveArray == null)
			return;
		for (int i = 0; i < _passiveSkillArray.Length; i++)
		{
			_passiveSkillArray[i].Load(saveArray, ref saveArrayCounter);
		}
	}
		
}

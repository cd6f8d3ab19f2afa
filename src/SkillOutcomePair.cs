/// <summary>
/// Pairs each outcome with the condition at the same index and runs save, load, activation and
/// deactivation over the pairs in index order. The loops index conditions by outcome count, so the
/// condition array needs at least as many slots. The single-outcome constructor leaves its
/// condition slot null, and Save and Load then skip that condition. Load must follow the same order
/// as Save to read back what was written, with saveArrayCounter advancing through the shared array.
/// Activate passes each condition, the caster and true; DeActivate ignores the caster.
/// </summary>
public class SkillOutcomePair {
	public SkillOutcome[] _skillOutcomes;
	public SkillCondition[] _skillCondition;
	public SkillOutcomePair(SkillCondition[] skillCondition, SkillOutcome[] skillOutcomes){
		_skillCondition = skillCondition;
		_skillOutcomes = skillOutcomes;
	}
	
	public SkillOutcomePair(SkillOutcome skillOutcome){
		_skillCondition = new SkillCondition[1];
		_skillOutcomes = new SkillOutcome[1];
		_skillOutcomes[0] = skillOutcome;
	}
	
	public SkillOutcomePair(SkillCondition skillCondition, SkillOutcome skillOutcome)
	{
		_skillCondition = new SkillCondition[1];
		_skillCondition[0] = skillCondition;
		_skillOutcomes = new SkillOutcome[1];
		_skillOutcomes[0] = skillOutcome;
	}
	
	public void Save(int[] saveArray, ref int saveArrayCounter){
		for (int i = 0; i < _skillOutcomes.Length; ++i){
			if(_skillCondition[i] != null){
				_skillCondition[i].Save(saveArray, ref saveArrayCounter);
			}
			_skillOutcomes[i].Save(saveArray, ref saveArrayCounter);
		}
	}
	
	public void Load(int[] saveArray, ref int saveArrayCounter){
		for (int i = 0; i < _skillOutcomes.Length; ++i){
			if(_skillCondition[i] != null){
				_skillCondition[i].Load(saveArray, ref saveArrayCounter);
			}
			_skillOutcomes[i].Load(saveArray, ref saveArrayCounter);
		}
	}

	public void Activate(PlayerMonsterInstance caster){
		for (int i = 0; i < _skillOutcomes.Length; ++i){
			_skillOutcomes[i].Activate(_skillCondition[i], caster, true);
		}
	}
	
	public void DeActivate(PlayerMonsterInstance caster){
		for (int i = 0; i < _skillOutcomes.Length; ++i){
			_skillOutcomes[i].DeActivate();
		}
	}
	
}

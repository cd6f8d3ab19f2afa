/// <summary>
/// While active, uses alterToEnemyDamageEvent to multiply damage by _damagePercent. With
/// baseOnElement the enemy's mElement must equal one of _args, and with baseOnRace its mData.type
/// cast to int must. The attacker must also be non-null and pass IsPlayerMonsterOfThisType for
/// playerType and _argsForPlayer. The first match breaks the loop, so the multiplier applies at
/// most once per call; for example, 100 damage with 1.5 becomes 150.
/// </summary>
public class SO_IncreaseDamageToEnemy : SkillOutcome {
	public enum Type
	{
		baseOnElement = 1,
		baseOnRace = 2,
	}
	
	private Type _type;
	private readonly int[] _args;
	private readonly float _damagePercent;
	private readonly PlayerMonsterGetType playerType;
	private readonly int[] _argsForPlayer;
	
	public SO_IncreaseDamageToEnemy(Type type, int[] args, float damagePercent, PlayerMonsterGetType playerType, int[] argsForPlayer){
		_type = type;
		_args = args;
		_damagePercent = damagePercent;
		this.playerType = playerType;
		_argsForPlayer = argsForPlayer;
	}
	
	protected override void _Activate(){
		SkillInstance.alterToEnemyDamageEvent += AlterToEnemyDamageFunc;
	}
	
	protected override void _DeActivate(){
		SkillInstance.alterToEnemyDamageEvent -= AlterToEnemyDamageFunc;
	}
	
	private void AlterToEnemyDamageFunc(PlayerMonsterInstance attacker, ref float damage, int element, EnemyInstance enemyInstance, ref bool ignoreElement, bool isTesting = false, int attackType = -1){
		switch(_type){
		case Type.baseOnElement:
			for (int i = 0 ; i < _args.Length; ++i){
				if(enemyInstance.mData.mElement == _args[i]){
					if(attacker != null && SkillInstance.IsPlayerMonsterOfThisType(attacker, playerType, _argsForPlayer)){
						damage = damage * _damagePercent;
					}
					break;
				}
			}
			break;
		case Type.baseOnRace:
			for (int i = 0 ; i < _args.Length; ++i){
				if((int)enemyInstance.mData.mData.type == _args[i]){
					if(attacker != null && SkillInstance.IsPlayerMonsterOfThisType(attacker, playerType, _argsForPlayer)){
						damage = damage * _damagePercent;
					}
					break;
				}
			}
			break;
		
		}
	}
	
}

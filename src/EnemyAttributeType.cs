/// <summary>
/// none is the default for attributes that do not name a type.
/// </summary>
public enum EnemyAttributeType
{
	none,
	continuousBombGem,
	lockActiveSkill,
	multipleAttack,
	poison,
	retribute,
	selfExplosion,
	comboShield
}

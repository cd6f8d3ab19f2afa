/// <summary>
/// The enemy is opened by erasing gems of the listed elements: numElement of them, or all of them
/// when numElement is 0. While open, hits of attackElements (any element when empty) damage it.
/// Otherwise a hit deals maxDamageLocked at most (1 when 0), or damageShareLocked of itself when
/// that is set. Skill hits pass.
/// </summary>
public class EatSomeElementGemCanAttack : BossRuleEA
{
	readonly int[] _elements;
	readonly int[] _attackElements;
	readonly int _numElement;
	readonly int _maxDamageLocked;
	readonly float _damageShareLocked;

	public EatSomeElementGemCanAttack(int[] elements, int[] attackElements, int numElement, int maxDamageLocked, float damageShareLocked)
	{
		_elements = elements;
		_attackElements = attackElements;
		_numElement = numElement > 0 ? numElement : elements.Length;
		_maxDamageLocked = maxDamageLocked;
		_damageShareLocked = damageShareLocked;
	}

	protected bool Open
	{
		get
		{
			int found = 0;
			for (int i = 0; i < _elements.Length; i++)
				if (eatenGems[_elements[i]] > 0)
					found++;
			return found >= _numElement;
		}
	}

	protected override float Take(PlayerMonsterInstance attacker, float damage, int element, int attackType, bool isTesting)
	{
		if (!IsNormalAttack(attackType) || (Open && (_attackElements.Length == 0 || System.Array.IndexOf(_attackElements, element) != -1)))
			return damage;
		if (_damageShareLocked > 0)
			return damage * _damageShareLocked;
		return UnityEngine.Mathf.Min(damage, UnityEngine.Mathf.Max(1, _maxDamageLocked));
	}
}

/// <summary>
/// Tests a bit-flag value for skipping damage reduction. Bit 2 satisfies every check, bit 4 adds
/// the active-skill case and bit 8 the passive-skill case. For example, 12 passes both skill checks
/// but not IsIgnoreReduceDamage.
/// </summary>
public class IgnoreDamageType
{
	public const int IGNORE_ALL_REDUCE_DAMGE = 2;

	public const int IGNORE_REDUCE_DAMGE_FOR_ACTIVESKILL = 4;

	public const int IGNORE_REDUCE_DAMGE_FOR_PASSIVESKILL = 8;

	public static bool IsIgnoreReduceDamageForActiveSkill(int ignoreReduceDamage)
	{
		if ((ignoreReduceDamage & 2) != 0 || (ignoreReduceDamage & 4) != 0)
		{
			return true;
		}
		return false;
	}

	public static bool IsIgnoreReduceDamageForPassiveSkill(int ignoreReduceDamage)
	{
		if ((ignoreReduceDamage & 2) != 0 || (ignoreReduceDamage & 8) != 0)
		{
			return true;
		}
		return false;
	}

	public static bool IsIgnoreReduceDamage(int ignoreReduceDamage)
	{
		if ((ignoreReduceDamage & 2) != 0)
		{
			return true;
		}
		return false;
	}
}

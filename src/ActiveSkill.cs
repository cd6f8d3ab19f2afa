/*
 * Defines the abstract base for player active skills together with a catalogue of factory
 * delegates that build configured skill objects on demand. Each entry in initActiveSkill is a
 * lambda that constructs a new subclass instance with fixed constructor arguments when invoked, so
 * an entry's array position selects both the skill type and its parameters. Concrete subclasses
 * supply Activate and may override the virtual hooks for reset, description number, save, load and
 * usability, whose base versions do nothing or return fixed defaults. InitActiveSkill copies the
 * skill-effect and labyrinth references from the GamePlay and Labyrinth singletons into statics
 * shared through SkillInstance, so it belongs after those singletons exist.
 */
using UnityEngine;

/// <summary>
/// Being abstract, the class cannot be constructed itself; every object the factory table produces
/// is a concrete subclass, which inherits the public flag fields below and the shared statics of
/// SkillInstance.
/// </summary>
public abstract class ActiveSkill : SkillInstance
{
	/// <summary>
	/// Like the other bool flags here, it starts as false on every new instance, and this class
	/// never assigns it, so it only becomes true if a subclass constructor or an outside caller
	/// sets it.
	/// </summary>
	public bool isLotterySkill;

	/// <summary>
	/// Defaults to false per instance; because the factory lambdas build a new object on each call,
	/// setting it on one skill object does not carry over to another built from the same entry.
	/// </summary>
	public bool isCombineSkill;

	/// <summary>
	/// Defaults to false; any value here is per object, so two objects built from the same table
	/// entry can end up with different settings if one is changed after construction.
	/// </summary>
	public bool isAttackSkill;

	/// <summary>
	/// Starts false on every instance; this class reads and writes it nowhere, so its effect
	/// depends entirely on code that checks the field.
	/// </summary>
	public bool cannotBeBlocked;

	/// <summary>
	/// An int field that starts at 0 on each new instance unless a subclass constructor or caller
	/// assigns another value; this class attaches no meaning to its numbers.
	/// </summary>
	public int activeSkillType;

	/// <summary>
	/// Because it is static, a single variable is shared by every ActiveSkill subclass and every
	/// instance, not one per skill. It starts at 0 and keeps whatever value the last writer left,
	/// so two skills that both use it as scratch state see each other's values, and a nested skill
	/// that writes it can change it under the skill that called it.
	/// </summary>
	protected static int i;

	/// <summary>
	/// The single entry point that runs a skill against the given player monster. Because the
	/// factory table uses new on each listed type, every one of those types is non-abstract and
	/// therefore provides its own implementation; a composite such as MultiActiveSkill receives
	/// child skills that are themselves ActiveSkill objects, so they share this same entry point.
	/// </summary>
	public abstract void Activate(PlayerMonsterInstance playerMonster);

	/// <summary>
	/// A field initializer, so it is set to 9 before the ActiveSkill and subclass constructor
	/// bodies run; a subclass constructor that assigns another value therefore wins, while any
	/// subclass that leaves it alone keeps 9.
	/// </summary>
	public int extraSkillIcon = 9;

	/// <summary>
	/// Static catalogue of factories; the array and delegates are created once when the class
	/// initialises, but no skill object exists until a delegate is invoked, and each call builds a
	/// new one with fresh nested children and arrays. An entry is identified only by its position:
	/// index 0 is EmptyActiveSkill, and index 31 is ReducePlayerDamageTaken(3, 0.5f, 31), whose
	/// last argument repeats its index, as in many entries. Identical entries such as
	/// AreaDamageSkill(3f, true) at indices 1, 5, 9, 13 and 17 are separate slots, so merging or
	/// removing any entry shifts every later index.
	/// </summary>
	public static ActiveSkillDelegate[] initActiveSkill = new ActiveSkillDelegate[]
	{
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(3f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(10f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(15f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(3f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(10f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(15f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(3f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(10f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(15f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(3f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(10f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(15f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(3f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(10f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(15f, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(5f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(10f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(5f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(10f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(5f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(10f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(5f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(10f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(5f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(10f, true, true)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(3, 0.5f, 31)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(5, 0.5f, 32)),
		new ActiveSkillDelegate(() => new ReduceEnemyDefenceActiveSkill(3, 0.75f, 33)),
		new ActiveSkillDelegate(() => new AddBlood(5f, false)),
		new ActiveSkillDelegate(() => new AddBlood(10f, false)),
		new ActiveSkillDelegate(() => new AddBlood(9999f, false)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, false, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(5f, false)),
		new ActiveSkillDelegate(() => new GodFinger(6f, false, null, null)),
		new ActiveSkillDelegate(() => new GodFinger(8f, false, null, null)),
		new ActiveSkillDelegate(() => new GodFinger(10f, false, null, null)),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, null, null)),
		new ActiveSkillDelegate(() => new InstantKill(0.2f)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(3, 1, 44, -1f, null)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(3, 3, 45, -1f, null)),
		new ActiveSkillDelegate(() => new PoisonActiveSkill(9999999, 1f, 46)),
		new ActiveSkillDelegate(() => new SuckBloodEachTurnBaseOnEnemy(1f, 9999999, 47, -1, 0)),
		new ActiveSkillDelegate(() => new HealEachTurn(5, 3f, 48)),
		new ActiveSkillDelegate(() => new RandomElement()),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 5, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 5, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 6, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 6, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 6, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 6, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 6, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			2,
			6
		}, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			3,
			6
		}, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			1,
			6
		}, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			5,
			6
		}, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			4,
			6
		}, 5, false)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueDamageWithSameElement(1, 70)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueDamageWithSameElement(2, 71)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueDamageWithSameElement(3, 72)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueDamageWithSameElement(4, 73)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueDamageWithSameElement(5, 74)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(1)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(2)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(3)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(4)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(5)),
		new ActiveSkillDelegate(() => new EraseGemAndDamage(3, 1)),
		new ActiveSkillDelegate(() => new EraseGemAndDamage(1, 2)),
		new ActiveSkillDelegate(() => new EraseGemAndDamage(2, 3)),
		new ActiveSkillDelegate(() => new EraseGemAndDamage(5, 4)),
		new ActiveSkillDelegate(() => new EraseGemAndDamage(4, 5)),
		new ActiveSkillDelegate(() => new ReduceEnemyDefenceActiveSkill(1, 1f, 85)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(1, 5, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(1, 15, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(2, 5, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(2, 15, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(3, 5, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(3, 15, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(4, 5, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(4, 15, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(5, 5, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(5, 15, 1f)),
		new ActiveSkillDelegate(() => new EraseGemExceptAndDamage(1)),
		new ActiveSkillDelegate(() => new EraseGemExceptAndDamage(2)),
		new ActiveSkillDelegate(() => new EraseGemExceptAndDamage(3)),
		new ActiveSkillDelegate(() => new EraseGemExceptAndDamage(4)),
		new ActiveSkillDelegate(() => new EraseGemExceptAndDamage(5)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, false, true)),
		new ActiveSkillDelegate(() => new EraseGemAndDamageV2(3, 1)),
		new ActiveSkillDelegate(() => new EraseGemAndDamageV2(1, 2)),
		new ActiveSkillDelegate(() => new EraseGemAndDamageV2(2, 3)),
		new ActiveSkillDelegate(() => new EraseGemAndDamageV2(5, 4)),
		new ActiveSkillDelegate(() => new EraseGemAndDamageV2(4, 5)),
		new ActiveSkillDelegate(() => new TurnEnemy(3, 109)),
		new ActiveSkillDelegate(() => new Ripple(3, 110, 0.3f)),
		new ActiveSkillDelegate(() => new BubbleBurst(3, 111, 0.3f)),
		new ActiveSkillDelegate(() => new Burning(3, 10f, 112)),
		new ActiveSkillDelegate(() => new RecoverWhenAttack(3, 0.2f, 113)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 3f, 0, false, false)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(1, 0.5f, 120)),
		new ActiveSkillDelegate(() => new ChangeEnemyElement(121, 1, 1)),
		new ActiveSkillDelegate(() => new ChangeEnemyElement(122, 2, 1)),
		new ActiveSkillDelegate(() => new ChangeEnemyElement(123, 3, 1)),
		new ActiveSkillDelegate(() => new ChangeEnemyElement(124, 4, 1)),
		new ActiveSkillDelegate(() => new ChangeEnemyElement(125, 5, 1)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 6, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 6, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 6, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 6, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 6, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, true, true)),
		new ActiveSkillDelegate(() => new SingleEnemyDamageSkill(15f, true, true)),
		new ActiveSkillDelegate(() => new AddBlood(15f, false)),
		new ActiveSkillDelegate(() => new ZeroRecoverAddAttackOnOffAS(1.5f)),
		new ActiveSkillDelegate(() => new IncreaseEnemyAndSelfAttackAS(1.5f, 1.5f)),
		new ActiveSkillDelegate(() => new IncreaseEnemyAndSelfAttackAS(2f, 1.5f)),
		new ActiveSkillDelegate(() => new AugmentComboEffectAS(0.35f, 4)),
		new ActiveSkillDelegate(() => new AugmentComboEffectAS(0.25f, 4)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 142, 1f, new int[4]
		{
			2,
			3,
			4,
			5
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 143, 1f, new int[4]
		{
			1,
			3,
			4,
			5
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 144, 1f, new int[4]
		{
			1,
			2,
			4,
			5
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 145, 1f, new int[4]
		{
			1,
			2,
			3,
			5
		}, new int[1]
		{
			4
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 146, 1f, new int[4]
		{
			1,
			2,
			3,
			4
		}, new int[1]
		{
			5
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 147, 0.5f, new int[4]
		{
			2,
			3,
			4,
			5
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 148, 0.5f, new int[4]
		{
			1,
			3,
			4,
			5
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 149, 0.5f, new int[4]
		{
			1,
			2,
			4,
			5
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 150, 0.5f, new int[4]
		{
			1,
			2,
			3,
			5
		}, new int[1]
		{
			4
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 151, 0.5f, new int[4]
		{
			1,
			2,
			3,
			4
		}, new int[1]
		{
			5
		}, false)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(1, 12f, true, 5, 152)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(1, 15f, false, 5, 153)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(1, 20f, false, 5, 154)),
		new ActiveSkillDelegate(() => new BubbleBurst(3, 155, 0.7f)),
		new ActiveSkillDelegate(() => new Burning(3, 30f, 156)),
		new ActiveSkillDelegate(() => new RecoverWhenAttack(3, 0.5f, 157)),
		new ActiveSkillDelegate(() => new Ripple(3, 158, 0.5f)),
		new ActiveSkillDelegate(() => new IncreaseAttackIfContinueCombo(159)),
		new ActiveSkillDelegate(() => new ZeroRecoverAddAttackOnOffAS(2f)),
		new ActiveSkillDelegate(() => new ZeroRecoverAddAttackOnOffAS(2.5f)),
		new ActiveSkillDelegate(() => new HypnosisEnemyAS(5, 162, true, true)),
		new ActiveSkillDelegate(() => new AddEnemyCD(99999, 163, 3)),
		new ActiveSkillDelegate(() => new AttackAllAS(3, 164)),
		new ActiveSkillDelegate(() => new LessBloodMoreAttack(2.5f, 1, 165)),
		new ActiveSkillDelegate(() => new LessBloodMoreAttack(2.5f, 3, 166)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(1.5f, 1, 2, 167)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(1.5f, 2, 2, 168)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(1.5f, 3, 2, 169)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(1.5f, 4, 2, 170)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(1.5f, 5, 2, 171)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(2f, 1, 2, 172)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(2f, 2, 2, 173)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(2f, 3, 2, 174)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(2f, 4, 2, 175)),
		new ActiveSkillDelegate(() => new ChangeEnemyElementAndIncreaseOppositeDamageAS(2f, 5, 2, 176)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			2,
			1
		}, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			1,
			3
		}, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(new int[2]
		{
			2,
			3
		}, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(6)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[3]
		{
			new ChangePuzzleElementActiveSkill(1, 5, false),
			new ChangePuzzleElementActiveSkill(2, 5, false),
			new ChangePuzzleElementActiveSkill(3, 5, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new AddBloodAbsolute(500f)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(10, 1.5f, false, 5, 183)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(10000f, false, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(10000f, false, true)),
		new ActiveSkillDelegate(() => new PoisonActiveSkill(9999999, 2f, 186)),
		new ActiveSkillDelegate(() => new AddEatGemAttackAS(1.5f, 1, 187)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 125f, 1, true, true)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 150f, 1, true, true)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 0.3f, 2, false, true)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 0.3f, 2, false, true)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherOnOffAS(1)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherOnOffAS(2)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherOnOffAS(3)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherOnOffAS(4)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherOnOffAS(5)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 1, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 2, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 3, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 4, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(6, 5, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(30000f, true, false)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, false),
			new ChangePuzzleElementActiveSkill(3, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, false),
			new ChangePuzzleElementActiveSkill(1, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, false),
			new ChangePuzzleElementActiveSkill(2, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 4, false),
			new ChangePuzzleElementActiveSkill(5, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 5, false),
			new ChangePuzzleElementActiveSkill(4, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(2, 0.5f, 208)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, true, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleLvActiveSkill(new int[6]
		{
			1,
			2,
			3,
			4,
			5,
			6
		})),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.5f, 200f, 1, false, true)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(8, 2f, false, 5, 212)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(8, 2f, false, 4, 213)),
		new ActiveSkillDelegate(() => new GodFinger(12f, false, null, null)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(4, 2, 215)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(4, 3, 216)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(4, 4, 217)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(4, 5, 218)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(5, 2, 219)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(5, 3, 220)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(5, 4, 221)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(5, 5, 222)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(1, 8, true, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(2, 8, true, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(3, 8, true, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(4, 8, true, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(5, 8, true, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(6, 8, true, 0)),
		new ActiveSkillDelegate(() => new NotDropElementAS(1, 6, 229)),
		new ActiveSkillDelegate(() => new NotDropElementAS(2, 6, 230)),
		new ActiveSkillDelegate(() => new NotDropElementAS(3, 6, 231)),
		new ActiveSkillDelegate(() => new NotDropElementAS(4, 6, 232)),
		new ActiveSkillDelegate(() => new NotDropElementAS(5, 6, 233)),
		new ActiveSkillDelegate(() => new NotDropElementAS(6, 6, 234)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, false, 10f, true, 1, 235)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, false, 10f, true, 2, 236)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, false, 10f, true, 3, 237)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, false, 10f, true, 4, 238)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, false, 10f, true, 5, 239)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, true, 0.3f, true, 1, 240)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, true, 0.3f, true, 2, 241)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, true, 0.3f, true, 3, 242)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, true, 0.3f, true, 4, 243)),
		new ActiveSkillDelegate(() => new DragonAttackUpAndReduceDamage(1, 500, 0.05f, 4, true, 0.3f, true, 5, 244)),
		new ActiveSkillDelegate(() => new SaverPower(2, 2f, 245)),
		new ActiveSkillDelegate(() => new SaverPower(3, 3.5f, 246)),
		new ActiveSkillDelegate(() => new UseHptoAttack(1, 2f, 0.3f, true, 247)),
		new ActiveSkillDelegate(() => new Extra3LineAS(9f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(9f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(9f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(9f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(9f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, true, false, isExtraThrunderGame: false)),
		new ActiveSkillDelegate(() => new ReturnAttackAndHpOverPercentNoDie(1, 5f, 0.5f, 258)),
		new ActiveSkillDelegate(() => new AddEnemyCDbyElement(4, new int[1]
		{
			1
		}, 259)),
		new ActiveSkillDelegate(() => new AddEnemyCDbyElement(4, new int[1]
		{
			2
		}, 260)),
		new ActiveSkillDelegate(() => new AddEnemyCDbyElement(4, new int[1]
		{
			3
		}, 261)),
		new ActiveSkillDelegate(() => new AddEnemyCDbyElement(4, new int[1]
		{
			4
		}, 262)),
		new ActiveSkillDelegate(() => new AddEnemyCDbyElement(4, new int[1]
		{
			5
		}, 263)),
		new ActiveSkillDelegate(() => new SaveCombo(2, 264, true)),
		new ActiveSkillDelegate(() => new comboEmblemAS(4, 5f, 4, 265)),
		new ActiveSkillDelegate(() => new MaxAttackForRaceAS(new int[1]
		{
			4
		}, 1f, 2, 266)),
		new ActiveSkillDelegate(() => new MaxAttackForRaceAS(new int[2]
		{
			5,
			8
		}, 1f, 2, 267)),
		new ActiveSkillDelegate(() => new ChangeAttackElementAndSingleAttackUp(1, 2, 2f, 268)),
		new ActiveSkillDelegate(() => new AccumulateAttackToNextRoundAS(2, 269)),
		new ActiveSkillDelegate(() => new heartEmblemV2AS(2f, 270, null)),
		new ActiveSkillDelegate(() => new ModifyDefenceAttackRecoverAS(0.75f, 0.75f, 1.25f)),
		new ActiveSkillDelegate(() => new ChangeAttackDefence_AS(1.5f, 0.5f, 1, 272)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(1, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(2, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(3, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(4, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(5, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(6, 15, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(1, 30, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(2, 30, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(3, 30, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(4, 30, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(5, 30, false, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(6, 30, false, 0)),
		new ActiveSkillDelegate(() => new Change3ElementToLv2_AS(1)),
		new ActiveSkillDelegate(() => new Change3ElementToLv2_AS(2)),
		new ActiveSkillDelegate(() => new Change3ElementToLv2_AS(3)),
		new ActiveSkillDelegate(() => new Change3ElementToLv2_AS(4)),
		new ActiveSkillDelegate(() => new Change3ElementToLv2_AS(5)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 291, 1f, new int[5]
		{
			2,
			3,
			4,
			5,
			6
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 292, 1f, new int[5]
		{
			1,
			3,
			4,
			5,
			6
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 293, 1f, new int[5]
		{
			1,
			2,
			4,
			5,
			6
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 294, 1f, new int[5]
		{
			1,
			2,
			3,
			5,
			6
		}, new int[1]
		{
			4
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 295, 1f, new int[5]
		{
			1,
			2,
			3,
			4,
			6
		}, new int[1]
		{
			5
		}, false)),
		new ActiveSkillDelegate(() => new ReduceDragonDamage_AS(0.1f, new int[1]
		{
			4
		}, 1, 296)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0f, true, -1f, null)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0f, true, -1f, null)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0f, true, -1f, null)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0f, true, -1f, null)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0f, true, -1f, null)),
		new ActiveSkillDelegate(() => new MaxAttackForRaceAS(new int[2]
		{
			5,
			8
		}, 1.5f, 1, 302)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_AS(2, 303)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(500f, false, true)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(4, 0.25f, true, -1f, null)),
		new ActiveSkillDelegate(() => new MaxAttackForRaceAS(new int[2]
		{
			4,
			1
		}, 1f, 2, 311)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			1,
			2,
			3,
			2,
			2,
			4
		}, 6, 3, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			3,
			1,
			2,
			2,
			2,
			4
		}, 6, 3, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			3,
			1,
			2,
			2,
			4
		}, 6, 3, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			2,
			2,
			1,
			3,
			4
		}, 6, 3, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			2,
			2,
			3,
			1,
			4
		}, 6, 3, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, false),
			new ChangePuzzleElementActiveSkill(2, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, false),
			new ChangePuzzleElementActiveSkill(3, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, false),
			new ChangePuzzleElementActiveSkill(1, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new RandomElementWithAddedChance(150, 6)),
		new ActiveSkillDelegate(() => new RandomElementWithAddedChance(200, 6)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 322, 0.5f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(2, 323, 0.5f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(3, 324, 0.5f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 325, 1f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(2, 326, 1f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(3, 327, 1f, new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			1,
			2,
			3,
			2,
			2,
			4
		}, 6, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			3,
			1,
			2,
			2,
			2,
			4
		}, 6, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			3,
			1,
			2,
			2,
			4
		}, 6, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			2,
			2,
			1,
			3,
			4
		}, 6, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			2,
			2,
			3,
			1,
			4
		}, 6, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(24, IconIndex.ICON052, new SC_AteNumColor(3, false, true), new SO_IncreaseRaceAbility(new int[1]
		{
			2
		}, 2f, 1f), 1, 333)),
		new ActiveSkillDelegate(() => new RandomElementWithAddedChance(220, 6)),
		new ActiveSkillDelegate(() => new heartEmblemAS(1.5f, 335)),
		new ActiveSkillDelegate(() => new heartEmblemV2AS(2f, 336, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(31, IconIndex.ICON001, new SC_AchieveTotalDamageEachTurn(150000f, PlayerMonsterGetType.BASE_ON_RACE, new int[1]
		{
			4
		}), new SO_ReduceCDEachRound(2, PlayerMonsterGetType.BASE_ON_RACE, new int[1]
		{
			4
		}), 1, 337)),
		new ActiveSkillDelegate(() => new GenericOnOffSkill(OnOffActiveSkill.OnOffASGroup.DragonChargeCDIfHighAttack, IconIndex.ICON001, new SC_AchieveTotalDamageEachTurn(150000f, PlayerMonsterGetType.BASE_ON_RACE, new int[1]
		{
			4
		}), new SO_ReduceCDEachRound(2, PlayerMonsterGetType.BASE_ON_RACE, new int[1]
		{
			4
		}), new SC_AchieveTotalDamageEachTurn(150000f, PlayerMonsterGetType.BASE_ON_RACE, new int[1]
		{
			4
		}), new SO_DeActivateOnOffIfConditionNotMet())),
		new ActiveSkillDelegate(() => new OneLv2ForEachElement()),
		new ActiveSkillDelegate(() => new AddXBaseOnEnemyKillPlayerStatusAS(1.5f, 1f, 1f, null, 33, 1, 340, IconIndex.ICON027)),
		new ActiveSkillDelegate(() => new AddXBaseOnEnemyKillPlayerStatusAS(1f, 1.5f, 1f, null, 34, 1, 341, IconIndex.ICON012)),
		new ActiveSkillDelegate(() => new AddXBaseOnEnemyKillPlayerStatusAS(1f, 1f, 0.5f, null, 35, 1, 342, IconIndex.ICON028)),
		new ActiveSkillDelegate(() => new AddXBaseOnEnemyKillPlayerStatusAS(1f, 1f, 1f, new SO_ForceFullAttack(), 9, 1, 343, IconIndex.ICON020)),
		new ActiveSkillDelegate(() => new ChargeLeaderSkill(2, false)),
		new ActiveSkillDelegate(() => new ChargeLeaderSkill(2, self: true)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(1, 20)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(2, 20)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(3, 20)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(4, 20)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(5, 20)),
		new ActiveSkillDelegate(() => new ResetActiveSkill()),
		new ActiveSkillDelegate(() => new ReduceEnemyDefenceActiveSkill(3, 0.9f, 352)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttack(5, 3, 353, 0)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttackV2(1, 10, 99999999, 354, 0)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttackV2(2, 10, 99999999, 355, 0)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttackV2(3, 10, 99999999, 356, 0)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttackV2(4, 10, 99999999, 357, 0)),
		new ActiveSkillDelegate(() => new IncreaseType3PassiveSkillMaxAttackV2(5, 10, 99999999, 358, 0)),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			4,
			2,
			3,
			3,
			3,
			1
		}, 1, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			3,
			4,
			2,
			3,
			3,
			1
		}, 2, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			2,
			3,
			4,
			3,
			3,
			1
		}, 3, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			3,
			3,
			3,
			4,
			2,
			1
		}, 4, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleGem2AS(new int[7]
		{
			0,
			3,
			3,
			3,
			2,
			4,
			1
		}, 5, 3, new SO_ChanceToResetCDImmediately(0.25f))),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 3, false)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(44, IconIndex.ICON027, null, new SkillOutcome[3]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
			{
				1
			}, 1.5f, 1f, 1f),
			new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null),
			new SO_PlayerDamageTakenPerRound(0.2f)
		}, 99999999, 367, new SC_IsAllEnemyDead(true, false))),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(45, IconIndex.ICON027, null, new SkillOutcome[3]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
			{
				2
			}, 1.5f, 1f, 1f),
			new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null),
			new SO_PlayerDamageTakenPerRound(0.2f)
		}, 99999999, 368, new SC_IsAllEnemyDead(true, false))),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(46, IconIndex.ICON027, null, new SkillOutcome[3]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
			{
				3
			}, 1.5f, 1f, 1f),
			new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null),
			new SO_PlayerDamageTakenPerRound(0.2f)
		}, 99999999, 369, new SC_IsAllEnemyDead(true, false))),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(47, IconIndex.ICON027, null, new SkillOutcome[3]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
			{
				4
			}, 1.5f, 1f, 1f),
			new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null),
			new SO_PlayerDamageTakenPerRound(0.2f)
		}, 99999999, 370, new SC_IsAllEnemyDead(true, false))),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(48, IconIndex.ICON027, null, new SkillOutcome[3]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_ELEMENT, new int[1]
			{
				5
			}, 1.5f, 1f, 1f),
			new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null),
			new SO_PlayerDamageTakenPerRound(0.2f)
		}, 99999999, 371, new SC_IsAllEnemyDead(true, false))),
		new ActiveSkillDelegate(() => new heartEmblemV2AS(2f, 372, new SO_FreezeReduceCD(PlayerMonsterGetType.SELF, null))),
		new ActiveSkillDelegate(() => new LowerGodFinger(10f)),
		new ActiveSkillDelegate(() => new LowerGodFinger(15f)),
		new ActiveSkillDelegate(() => new RaceDamageAndRecover(4, 5000f, true, 0.2f)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(5, 0.25f, false, -1f, null)),
		new ActiveSkillDelegate(() => new CombineDragonDamage_OnOff(5, 0f, false, 0.75f, new SkillOutcomePair(new SO_Active377()))),
		new ActiveSkillDelegate(() => new Extra3LineAS(10f, false, false, isExtraThrunderGame: true)),
		new ActiveSkillDelegate(() => new Extra3LineAS(15f, true, true, false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(15f, true, true, false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(15f, true, true, false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(15f, true, true, false)),
		new ActiveSkillDelegate(() => new Extra3LineAS(15f, true, true, false)),
		new ActiveSkillDelegate(() => new FreeMoveGem_OnOff()),
		new ActiveSkillDelegate(() => new FreeMoveGem_StatusAS(2, 385)),
		new ActiveSkillDelegate(() => new FreeMoveGem_StatusAS(3, 386)),
		new ActiveSkillDelegate(() => new GodFinger(15f, false, null, null)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(2, 1, 388, 1.5f, null)),
		new ActiveSkillDelegate(() => new GodFingerAttackUpByCombo(10f, 8, 1.5f, -1)),
		new ActiveSkillDelegate(() => new SuckBloodEachTurnBaseOnEnemy(5f, 9999999, 390, -1, 0)),
		new ActiveSkillDelegate(() => new HealEachTurn(5, 10f, 391)),
		new ActiveSkillDelegate(() => new ExtraFullAttack(3, 392, 10f)),
		new ActiveSkillDelegate(() => new BlockEnemeyAttributeAS(EnemyAttributeType.lockActiveSkill, -1, 51, 3, 393)),
		new ActiveSkillDelegate(() => new BlockEnemeyAttributeAS(EnemyAttributeType.multipleAttack, -1, 52, 3, 394)),
		new ActiveSkillDelegate(() => new BlockEnemeyAttributeAS(EnemyAttributeType.poison, -1, 53, 3, 395)),
		new ActiveSkillDelegate(() => new BlockEnemeyAttributeAS(EnemyAttributeType.retribute, 0, 54, 1, 396)),
		new ActiveSkillDelegate(() => new RemoveEnemyAttributeAS(EnemyAttributeType.selfExplosion, 1, false)),
		new ActiveSkillDelegate(() => new RecoverAndCanSurviveWhenHPOver(5, 398, 5f, 1f)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(2, 1, 399, -1f, new SO_AddSecondaryElement())),
		new ActiveSkillDelegate(() => new AddBloodByRace(4)),
		new ActiveSkillDelegate(() => new AreaDamageAndHealSkill(1, 30f, 0.1f, true)),
		new ActiveSkillDelegate(() => new AreaDamageAndHealSkill(2, 30f, 0.1f, true)),
		new ActiveSkillDelegate(() => new AreaDamageAndHealSkill(3, 30f, 0.1f, true)),
		new ActiveSkillDelegate(() => new AreaDamageAndHealSkill(4, 30f, 0.1f, true)),
		new ActiveSkillDelegate(() => new AreaDamageAndHealSkill(5, 30f, 0.1f, true)),
		new ActiveSkillDelegate(() => new SaveCombo(2, 406, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(2, 407, 1f, new int[1]
		{
			1
		}, new int[1]
		{
			6
		}, false)),
		new ActiveSkillDelegate(() => new DropExtraElement_OnOff(6, 1)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(3, 1, 409, -1f, new SO_AlterMoveGemTime(5f, SO_AlterMoveGemTime.NonRepeatIndex.FreezeEnemyAndChangeElement))),
		new ActiveSkillDelegate(() => new SuckBloodEachTurnBaseOnEnemy(2f, 9999999, 410, 3, 1)),
		new ActiveSkillDelegate(() => new RemoveFreezeSkill()),
		new ActiveSkillDelegate(() => new GodFingerAttackUpByCombo(10f, 8, 2f, 2)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(30f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(30f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(30f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(30f, true)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(30f, true)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(1),
			new ChangePuzzleElementActiveSkill(6, 1, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(2),
			new ChangePuzzleElementActiveSkill(6, 2, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(3),
			new ChangePuzzleElementActiveSkill(6, 3, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(4),
			new ChangePuzzleElementActiveSkill(6, 4, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(5),
			new ChangePuzzleElementActiveSkill(6, 5, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(1, 8, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(2, 8, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(3, 8, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(4, 8, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(5, 8, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(6, 8, false)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(-1f, 0.3f, 2, false, true)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(1),
			new ChangePuzzleElementActiveSkill(2, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(2),
			new ChangePuzzleElementActiveSkill(3, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(3),
			new ChangePuzzleElementActiveSkill(1, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(4),
			new ChangePuzzleElementActiveSkill(5, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleLvActiveSkill(5),
			new ChangePuzzleElementActiveSkill(4, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(6, 7, true, -1)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(1, 3, 436)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(2, 3, 437)),
		new ActiveSkillDelegate(() => new DropHeartToDropOtherAS(3, 3, 438)),
		new ActiveSkillDelegate(() => new HypnosisEnemyAS(2, 439, isHypnosisAlly: false, isActive: true)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new ParryStatusAS(3, 0.7f, 441, 0.3f)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTakenBasedOnRace(1, new int[1]
		{
			1
		}, 0.1f, 442)),
		new ActiveSkillDelegate(() => new BlockEnemeyAttributeAS(EnemyAttributeType.comboShield, -1, 57, 3, 443)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(1, 30, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(2, 30, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(3, 30, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(4, 30, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(5, 30, false)),
		new ActiveSkillDelegate(() => new EraseMiddleRowAndAddDamage()),
		new ActiveSkillDelegate(() => new AddSpecificElementDamage_AS(2, 450, 1, 1.5f)),
		new ActiveSkillDelegate(() => new AddSpecificElementDamage_AS(2, 451, 2, 1.5f)),
		new ActiveSkillDelegate(() => new AddSpecificElementDamage_AS(2, 452, 3, 1.5f)),
		new ActiveSkillDelegate(() => new AddSpecificElementDamage_AS(2, 453, 4, 1.5f)),
		new ActiveSkillDelegate(() => new AddSpecificElementDamage_AS(2, 454, 5, 1.5f)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(3, 0.6f, 455)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new AddEnemyCDImmediate(1),
			new ReduceEnemyDefenceActiveSkill(3, 0.9f, 456)
		}, true, null)),
		new ActiveSkillDelegate(() => new AddBlood(0.5f, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(1, 5, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(2, 5, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(3, 5, false)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(2, 6, false),
			new ChangeAmountPuzzleLvActiveSkill(6, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(3, 6, false),
			new ChangeAmountPuzzleLvActiveSkill(6, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(1, 6, false),
			new ChangeAmountPuzzleLvActiveSkill(6, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(4, 6, false),
			new ChangeAmountPuzzleLvActiveSkill(6, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(5, 6, false),
			new ChangeAmountPuzzleLvActiveSkill(6, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, false),
			new ChangeAmountPuzzleLvActiveSkill(1, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, false),
			new ChangeAmountPuzzleLvActiveSkill(2, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, false),
			new ChangeAmountPuzzleLvActiveSkill(3, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 4, false),
			new ChangeAmountPuzzleLvActiveSkill(4, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 5, false),
			new ChangeAmountPuzzleLvActiveSkill(5, 1)
		}, false, new bool[2]
		{
			true,
			false
		})),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 478, 1f, new int[2]
		{
			4,
			5
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 479, 1f, new int[2]
		{
			4,
			5
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 480, 1f, new int[2]
		{
			4,
			5
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(1, 3)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(2, 3)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(3, 3)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(4, 3)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(5, 3)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(1, 5)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(2, 5)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(3, 5)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(4, 5)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(5, 5)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(1, 10)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(2, 10)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(3, 10)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(4, 10)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(5, 10)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(1, 15)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(2, 15)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(3, 15)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(4, 15)),
		new ActiveSkillDelegate(() => new MultipleDamageSkill(5, 15)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(1, 10, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(2, 10, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(3, 10, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(4, 10, 1f)),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(5, 10, 1f)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(1, 5, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(2, 5, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(3, 5, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(4, 5, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(5, 5, true, -1)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 511, 0.5f, new int[5]
		{
			2,
			3,
			4,
			5,
			6
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 512, 0.5f, new int[5]
		{
			1,
			3,
			4,
			5,
			6
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 513, 0.5f, new int[5]
		{
			1,
			2,
			4,
			5,
			6
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 514, 0.5f, new int[5]
		{
			1,
			2,
			3,
			5,
			6
		}, new int[1]
		{
			4
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 515, 0.5f, new int[5]
		{
			1,
			2,
			3,
			4,
			6
		}, new int[1]
		{
			5
		}, false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new EmptyActiveSkill(false)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(1, 1, 520)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(2, 1, 521)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(3, 1, 522)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(4, 1, 523)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(5, 1, 524)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(1, 2, 525)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(2, 2, 526)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(3, 2, 527)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(4, 2, 528)),
		new ActiveSkillDelegate(() => new MoreDropComboMoreComboDamageAS(5, 2, 529)),
		new ActiveSkillDelegate(() => new ChangeElementWhenChangeToLV2_OnOff(1)),
		new ActiveSkillDelegate(() => new ChangeElementWhenChangeToLV2_OnOff(2)),
		new ActiveSkillDelegate(() => new ChangeElementWhenChangeToLV2_OnOff(3)),
		new ActiveSkillDelegate(() => new ChangeElementWhenChangeToLV2_OnOff(4)),
		new ActiveSkillDelegate(() => new ChangeElementWhenChangeToLV2_OnOff(5)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(4, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill(5, 3, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(50000f, false, false)),
		new ActiveSkillDelegate(() => new MustDropCertainElementWhenEatenNum(4, 5, 5)),
		new ActiveSkillDelegate(() => new MustDropCertainElementWhenEatenNum(5, 5, 5)),
		new ActiveSkillDelegate(() => new MustDropCertainElementWhenEatenNum(4, 6, 6)),
		new ActiveSkillDelegate(() => new MustDropCertainElementWhenEatenNum(5, 6, 6)),
		new ActiveSkillDelegate(() => new UseHPToDamageSkill(0.3f, 60f, 1, true, false)),
		new ActiveSkillDelegate(() => new GodFinger(10f, true, null, null)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(1, 5, 3, 553)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(2, 5, 3, 554)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(3, 5, 3, 555)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(4, 5, 3, 556)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(5, 5, 3, 557)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(1, 6, 3, 558)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(2, 6, 3, 559)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(3, 6, 3, 560)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(4, 6, 3, 561)),
		new ActiveSkillDelegate(() => new AteGemtoDropAnotherGemAS(5, 6, 3, 562)),
		new ActiveSkillDelegate(() => new ClearStatusToAttack(50000f, 0)),
		new ActiveSkillDelegate(() => new ExtendAttackAS(99999, 5, 1f, 564, false)),
		new ActiveSkillDelegate(() => new CountMenberElementIncreaseAttackAS(0.5f, 3f, 1, 565)),
		new ActiveSkillDelegate(() => new CountAteElementIncreaseAttackAS(4, 3, 2f, false, 2, 566)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(30000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(30000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(30000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(30000f, false, false)),
		new ActiveSkillDelegate(() => new SingleEnemyAbsoluteDamageSkill(30000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(15000f, false, false)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, true),
			new ChangePuzzleElementActiveSkill(2, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, true),
			new ChangePuzzleElementActiveSkill(3, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, true),
			new ChangePuzzleElementActiveSkill(1, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 4, true),
			new ChangePuzzleElementActiveSkill(5, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 5, true),
			new ChangePuzzleElementActiveSkill(4, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, false),
			new ChangePuzzleElementActiveSkill(2, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, false),
			new ChangePuzzleElementActiveSkill(3, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, false),
			new ChangePuzzleElementActiveSkill(1, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 4, false),
			new ChangePuzzleElementActiveSkill(5, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 5, false),
			new ChangePuzzleElementActiveSkill(4, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 1, true),
			new ChangePuzzleElementActiveSkill(2, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 2, true),
			new ChangePuzzleElementActiveSkill(3, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 3, true),
			new ChangePuzzleElementActiveSkill(1, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 4, true),
			new ChangePuzzleElementActiveSkill(5, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(6, 5, true),
			new ChangePuzzleElementActiveSkill(4, 6, true)
		}, false, null)),
		new ActiveSkillDelegate(() => new ChangePuzzleElementActiveSkill2(6, 30, false)),
		new ActiveSkillDelegate(() => new ConsecutiveDropAS(1, 1, 593)),
		new ActiveSkillDelegate(() => new ConsecutiveDropAS(2, 1, 594)),
		new ActiveSkillDelegate(() => new ConsecutiveDropAS(3, 1, 595)),
		new ActiveSkillDelegate(() => new ConsecutiveDropAS(4, 1, 596)),
		new ActiveSkillDelegate(() => new ConsecutiveDropAS(5, 1, 597)),
		new ActiveSkillDelegate(() => new IncreaseSelfDamageAS(10f, 1, 598)),
		new ActiveSkillDelegate(() => new MoreBloodMoreAttackAs(2f, 1, 599)),
		new ActiveSkillDelegate(() => new OneMonsterAttackUpAS(8f, 1, 600)),
		new ActiveSkillDelegate(() => new OneMonsterAttackUpAS(10f, 1, 601)),
		new ActiveSkillDelegate(() => new OneMonsterAttackUpAS(12f, 1, 602)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(new int[2]
			{
				2,
				6
			}, 1, false),
			new ChangePuzzleElementActiveSkill(3, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(new int[2]
			{
				3,
				6
			}, 2, false),
			new ChangePuzzleElementActiveSkill(1, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new MultiActiveSkill(new ActiveSkill[2]
		{
			new ChangePuzzleElementActiveSkill(new int[2]
			{
				1,
				6
			}, 3, false),
			new ChangePuzzleElementActiveSkill(2, 6, false)
		}, false, null)),
		new ActiveSkillDelegate(() => new GodFinger(-1f, false, new SO_IgnoreEnemeyDefence(), null)),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f), new SC_AteGemIndex(30, isAllMet: true))),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2.5f, 1f, 1f), new SC_AteGemIndex(30, isAllMet: true))),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1.5f, 1f), new SC_AteGemIndex(30, isAllMet: true))),
		new ActiveSkillDelegate(() => new AddSelfRecoverToOtherRecover_OnOff(0.5f)),
		new ActiveSkillDelegate(() => new AddSelfRecoverToOtherRecover_OnOff(1f)),
		new ActiveSkillDelegate(() => new AddSelfAttackToOtherAttack_OnOff(0.5f)),
		new ActiveSkillDelegate(() => new AddSelfAttackToOtherAttack_OnOff(1f)),
		new ActiveSkillDelegate(() => new AddSelfHPToDefence_OnOff(0.5f)),
		new ActiveSkillDelegate(() => new AddSelfHPToDefence_OnOff(1f)),
		new ActiveSkillDelegate(() => new AddTotalCD_OnOff(1)),
		new ActiveSkillDelegate(() => new AddTotalCD_OnOff(2)),
		new ActiveSkillDelegate(() => new AddAdditionalCombo_OnOff(3, 0.6666667f, 0.16666667f)),
		new ActiveSkillDelegate(() => new AreaDamageSkill(50f, true)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRound_OnOff(999, 6, 1, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRound_OnOff(999, 6, 2, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRound_OnOff(999, 6, 3, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRound_OnOff(999, 6, 4, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRound_OnOff(999, 6, 5, false)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRoundAS(999, 6, 1, 3, 625)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRoundAS(999, 6, 2, 3, 626)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRoundAS(999, 6, 3, 3, 627)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRoundAS(999, 6, 4, 3, 628)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemEveryRoundAS(999, 6, 5, 3, 629)),
		new ActiveSkillDelegate(() => new ExtendAttackAS(99999, 1, 1f, 630, false)),
		new ActiveSkillDelegate(() => new ExtendAttackAS(99999, 2, 1f, 631, false)),
		new ActiveSkillDelegate(() => new ExtendAttackAS(99999, 3, 1f, 632, false)),
		new ActiveSkillDelegate(() => new ExtendAttackAS(99999, 4, 1f, 633, false)),
		new ActiveSkillDelegate(() => new EnemyDefenceZeroStatus_AS(3, 634)),
		new ActiveSkillDelegate(() => new Element1AlsoActAsElement2_OnOff(new int[1]
		{
			1
		}, new int[4]
		{
			2,
			3,
			4,
			5
		}, 0.5f, new int[4]
		{
			2,
			3,
			4,
			5
		}, 0.5f)),
		new ActiveSkillDelegate(() => new Element1AlsoActAsElement2_OnOff(new int[1]
		{
			2
		}, new int[4]
		{
			1,
			3,
			4,
			5
		}, 0.5f, new int[4]
		{
			1,
			3,
			4,
			5
		}, 0.5f)),
		new ActiveSkillDelegate(() => new Element1AlsoActAsElement2_OnOff(new int[1]
		{
			3
		}, new int[4]
		{
			1,
			2,
			4,
			5
		}, 0.5f, new int[4]
		{
			1,
			2,
			4,
			5
		}, 0.5f)),
		new ActiveSkillDelegate(() => new Element1AlsoActAsElement2_OnOff(new int[1]
		{
			4
		}, new int[4]
		{
			1,
			2,
			3,
			5
		}, 0.5f, new int[4]
		{
			1,
			2,
			3,
			5
		}, 0.5f)),
		new ActiveSkillDelegate(() => new Element1AlsoActAsElement2_OnOff(new int[1]
		{
			5
		}, new int[4]
		{
			1,
			2,
			3,
			4
		}, 0.5f, new int[4]
		{
			1,
			2,
			3,
			4
		}, 0.5f)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(1, 7, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(2, 7, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(3, 7, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(4, 7, true, -1)),
		new ActiveSkillDelegate(() => new ChangePuzzleGemBaseOnCD(5, 7, true, -1)),
		new ActiveSkillDelegate(() => new NotDropElementAS(6, 3, 645)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON102, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 3, true, false),
			new SC_NumComboRangeAte(4, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_HealEachTurn(20000f),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 646, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON102, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 4, true, false),
			new SC_NumComboRangeAte(5, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_HealEachTurn(20000f),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 647, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON102, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 3, true, false),
			new SC_NumComboRangeAte(4, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_PlayerDamageTakenRate(0.2f),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 648, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON102, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 4, true, false),
			new SC_NumComboRangeAte(5, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_PlayerDamageTakenRate(0.2f),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 649, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON026, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 3, true, false),
			new SC_NumComboRangeAte(4, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_ReduceEnemeyDefence(0f, checkValidAfterMoveGem: true),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 650, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(79, IconIndex.ICON026, new SkillCondition[2]
		{
			new SC_NumComboRangeAte(0, 4, true, false),
			new SC_NumComboRangeAte(5, 99999, true, false)
		}, new SkillOutcome[2]
		{
			new SO_ReduceEnemeyDefence(0f, checkValidAfterMoveGem: true),
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 2f, 1f, 1f)
		}, 1, 651, null)),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, new SO_IncreaseAttackByGem(0.03f, onlyCountFirstDetect: true), null)),
		new ActiveSkillDelegate(() => new GodFinger(20f, false, new SO_IncreaseAttackByGem(0.04f, onlyCountFirstDetect: true), null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(80, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2]
			{
				5,
				8
			}, 2f, 1f, 1f)
		}, 1, 654, null)),
		new ActiveSkillDelegate(() => new CombineDevilDamage_OnOff(8, 0f, 0.5f, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(81, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[2]
			{
				5,
				8
			}, 2.5f, 1f, 1f)
		}, 1, 656, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(82, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
			{
				8
			}, 2.5f, 1f, 1f)
		}, 1, 657, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(83, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
			{
				8
			}, 3f, 1f, 1f)
		}, 1, 658, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(84, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.BASE_ON_RACE, new int[1]
			{
				8
			}, 2.5f, 1f, 1f)
		}, 2, 659, null)),
		new ActiveSkillDelegate(() => new NearMonsterAttackUpAS(IconIndex.ICON206, true, 3f, 2, 660, 1, new int[1]
		{
			2
		}, null, false)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(86, IconIndex.ICON027, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.SELF, null, 10f, 1f, 1f)
		}, 1, 661, null)),
		new ActiveSkillDelegate(() => new UseActiveSkillByHp(new ActiveSkill[2]
		{
			new AddBlood(5f, true),
			new AllElementAlsoActAsMonsterElement(1, 662, 1f, new int[1]
			{
				6
			}, new int[1]
			{
				1
			}, false)
		}, new Vector2[2]
		{
			new Vector2(0f, 0.5f),
			new Vector2(0.5000001f, 1f)
		})),
		new ActiveSkillDelegate(() => new UseActiveSkillByHp(new ActiveSkill[2]
		{
			new AddEnemyCDNoStatus(9999, 663, 1),
			new AllElementAlsoActAsMonsterElement(1, 663, 1f, new int[1]
			{
				6
			}, new int[1]
			{
				2
			}, false)
		}, new Vector2[2]
		{
			new Vector2(0f, 0.5f),
			new Vector2(0.5000001f, 1f)
		})),
		new ActiveSkillDelegate(() => new UseActiveSkillByHp(new ActiveSkill[2]
		{
			new ReducePlayerDamageTaken(1, 0.6f, 664),
			new AllElementAlsoActAsMonsterElement(1, 664, 1f, new int[1]
			{
				6
			}, new int[1]
			{
				3
			}, false)
		}, new Vector2[2]
		{
			new Vector2(0f, 0.5f),
			new Vector2(0.5000001f, 1f)
		})),
		new ActiveSkillDelegate(() => new UseActiveSkillByHp(new ActiveSkill[2]
		{
			new ReduceEnemyDefenceActiveSkill(1, 1f, 665),
			new AllElementAlsoActAsMonsterElement(1, 665, 1f, new int[1]
			{
				6
			}, new int[1]
			{
				4
			}, false)
		}, new Vector2[2]
		{
			new Vector2(0f, 0.5f),
			new Vector2(0.5000001f, 1f)
		})),
		new ActiveSkillDelegate(() => new UseActiveSkillByHp(new ActiveSkill[2]
		{
			new GenericPlayerStatusAS(58, IconIndex.ICON027, null, new SkillOutcome[1]
			{
				new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1f, 1f)
			}, 1, 66600, null),
			new AllElementAlsoActAsMonsterElement(1, 666, 1f, new int[1]
			{
				6
			}, new int[1]
			{
				5
			}, false)
		}, new Vector2[2]
		{
			new Vector2(0f, 0.5f),
			new Vector2(0.5000001f, 1f)
		})),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(86, IconIndex.ICON206, null, new SkillOutcome[1]
		{
			new SO_ChangeEatGemMinNum(0, 0, 0, -1, -1, -1)
		}, 1, 667, null)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(58, IconIndex.ICON027, 25, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1f, 1f)
		}, 1, 668, null)),
		new ActiveSkillDelegate(() => new InstantKill(1f)),
		new ActiveSkillDelegate(() => new ChargePlayerSkill(false)),
		new ActiveSkillDelegate(() => new ChargePlayerSkill(isNumCombo: true)),
		new ActiveSkillDelegate(() => new UseBossSkill_ExtraAS(9, 4, 10, 14)),
		new ActiveSkillDelegate(() => new HideGem_ExtraAS(15)),
		new ActiveSkillDelegate(() => new RandaomChangePuzzleElement(new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, 6, 1, false)),
		new ActiveSkillDelegate(() => new ReducePlayerDamageTaken(1, 0.5f, 675)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(58, IconIndex.ICON027, 22, null, new SkillOutcome[1]
		{
			new SO_IncreaseAbility(PlayerMonsterGetType.WHOLE_TEAM, null, 1.5f, 1f, 1f)
		}, 1, 676, null)),
		new ActiveSkillDelegate(() => new UseBossSkill_ExtraAS(9, 0, 10, 14)),
		new ActiveSkillDelegate(() => new HideGem_ExtraAS(5)),
		new ActiveSkillDelegate(() => new RandaomChangePuzzleElement(new int[5]
		{
			1,
			2,
			3,
			4,
			5
		}, 6, 2, false)),
		new ActiveSkillDelegate(() => new GenericPlayerStatusAS(86, IconIndex.ICON208, null, new SkillOutcome[1]
		{
			new SO_ChangeEatGemMinNum(-1, -1, -1, 0, 0, 0)
		}, 1, 680, null)),
		new ActiveSkillDelegate(() => new RemoveAllCDAndDamage(8, 2f, false, 3, 681)),
		new ActiveSkillDelegate(() => new HurtPlayerAS(99999f, 1f)),
		new ActiveSkillDelegate(() => new FreezeEnemyAndChangeElement(3, 2, 683, -1f, null)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(100000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(200000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(300000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(400000f, true, true)),
		new ActiveSkillDelegate(() => new AddEnemyCDNoStatus(9999, 688, 1)),
		new ActiveSkillDelegate(() => new AddEnemyCDNoStatus(9999, 689, 2)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 690, 0.75f, new int[3]
		{
			1,
			2,
			3
		}, new int[1]
		{
			4
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 691, 0.75f, new int[3]
		{
			1,
			2,
			3
		}, new int[1]
		{
			5
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 692, 0.75f, new int[3]
		{
			4,
			5,
			2
		}, new int[1]
		{
			1
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 693, 0.75f, new int[3]
		{
			4,
			5,
			3
		}, new int[1]
		{
			2
		}, false)),
		new ActiveSkillDelegate(() => new AllElementAlsoActAsMonsterElement(1, 694, 0.75f, new int[3]
		{
			4,
			5,
			1
		}, new int[1]
		{
			3
		}, false)),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON056, 1, 1, 695, null, new int[1]
		{
			1
		})),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON052, 1, 1, 696, null, new int[1]
		{
			2
		})),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON054, 1, 1, 697, null, new int[1]
		{
			3
		})),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON055, 1, 1, 698, null, new int[1]
		{
			4
		})),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON057, 1, 1, 699, null, new int[1]
		{
			5
		})),
		new ActiveSkillDelegate(() => new ExtraAttackAS(IconIndex.ICON053, 1, 1, 700, null, new int[1]
		{
			8
		})),
		new ActiveSkillDelegate(() => new SingleMultipleDamageSkill(0, 20, 3f)),
		new ActiveSkillDelegate(() => new ChangeMostElementGemSkill(6)),
		new ActiveSkillDelegate(() => new ParryStatusAS(1, 1000f, 703, -1f)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(500000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(600000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(700000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(800000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(900000f, true, true)),
		new ActiveSkillDelegate(() => new AllEnemyAbsoluteDamageSkill(1000000f, true, true))
	};

	/// <summary>
	/// Base version does nothing, so calling it on a skill that does not override it leaves all of
	/// that skill's state as it was; overrides hold any per-skill state worth clearing.
	/// </summary>
	public virtual void ResetSkill()
	{
	}

	/// <summary>
	/// Hook for a skill to report a number in place of its default; a subclass that does not
	/// override it reports the base value below.
	/// </summary>
	public virtual int GetOverrideDescNum()
	{
		// The base value is -1, the same for every non-overriding skill, so a caller comparing
		// results cannot tell such skills apart by this number.
		return -1;
	}

	/// <summary>
	/// Writes this skill's state into saveArray at the position held by saveArrayCounter; the
	/// counter is passed by ref so an override can advance it, letting several skills write one
	/// after another into one array. The base writes nothing and leaves the counter unchanged. For
	/// example, an override that stores two ints starting at counter 5 fills slots 5 and 6 and
	/// leaves the counter at 7 for the next writer.
	/// </summary>
	public virtual void Save(int[] saveArray, ref int saveArrayCounter)
	{
	}

	/// <summary>
	/// Mirror of Save over the same array and shared cursor: an override must read the same number
	/// of ints, in the same order, that its Save wrote, otherwise the counter ends in the wrong
	/// place and every later reader in the same pass gets misaligned values. The base reads nothing
	/// and leaves the counter as it was.
	/// </summary>
	public virtual void Load(int[] saveArray, ref int saveArrayCounter)
	{
	}

	/// <summary>
	/// Usability check that subclasses can override; the base applies no restriction of its own.
	/// </summary>
	public virtual bool CheckCanUse()
	{
		// Returning true means any skill without an override passes this check unconditionally.
		return true;
	}

	/// <summary>
	/// Static setup that copies two references into SkillInstance statics, shared by every skill
	/// instance at once. It copies the values current at call time, so if either source is replaced
	/// later, skills keep the old references until this runs again.
	/// </summary>
	public static void InitActiveSkill()
	{
		// The call chains straight onto getInstance(), so a null instance at this point throws a
		// NullReferenceException before either static is assigned.
		SkillInstance.skillEffect = GamePlay.getInstance().skillEffect;
		// Assigned after skillEffect, so if the previous line throws, lab keeps whatever value it
		// held before this call.
		SkillInstance.lab = Labyrinth.instance;
	}
}

/// <summary>
/// Holds the battle's protected data. ReleaseInstance drops it, so the next GetInstance starts a
/// fresh set.
/// </summary>
public class ACManager
{
	/// <summary>
	/// The one shared manager. It is null until GetInstance first runs, and null again after
	/// ReleaseInstance.
	/// </summary>
	static ACManager instance;
	/// <summary>
	/// It is created along with the manager, so a manager made after ReleaseInstance starts with a
	/// new set of values.
	/// </summary>
	readonly ACData data = new ACData();

	/// <summary>
	/// The first call creates the manager lazily. Every later call returns that same manager until
	/// ReleaseInstance.
	/// </summary>
	public static ACManager GetInstance()
	{
		if (instance == null)
			instance = new ACManager();
		return instance;
	}

	/// <summary>
	/// This only clears the static reference. Callers still holding the old manager or its data
	/// keep reading and writing the old values.
	/// </summary>
	public static void ReleaseInstance()
	{
		instance = null;
	}

	/// <summary>
	/// The nested ACData is returned typed as DummyData, so callers reach the values only through
	/// DummyData's members, which the overrides below route to numbered slots.
	/// </summary>
	public DummyData GetACData()
	{
		return data;
	}

	/// <summary>
	/// Value k lives in mxByte4[2k] with its two's complement in mxByte4[2k + 1], the pairing that
	/// MxByte4Check verifies.
	/// </summary>
	class ACData : DummyData
	{
		/// <summary>
		/// Slot k is read from the even entry 2k only; the odd entry is not consulted on reads.
		/// </summary>
		int GetI(int k) { return mxByte4[2 * k].iv; }
		float GetF(int k) { return mxByte4[2 * k].fv; }
		/// <summary>
		/// Every setter reseals after writing so the pair stays consistent. Writing mxByte4[2k]
		/// without Seal would leave the odd entry stale.
		/// </summary>
		void SetI(int k, int val) { mxByte4[2 * k].iv = val; Seal(k); }
		void SetF(int k, float val) { mxByte4[2 * k].fv = val; Seal(k); }
		/// <summary>
		/// Unsigned negation wraps, so the pair sums to 0 modulo 2^32: a uv of 5 stores 4294967291.
		/// Float slots are sealed through the same uv view.
		/// </summary>
		void Seal(int k) { mxByte4[2 * k + 1].uv = 0u - mxByte4[2 * k].uv; }

		/// <summary>
		/// Slots run from 0 to 15 and each uses the pair 2k and 2k+1, so mxByte4 needs at least 32
		/// entries.
		/// </summary>
		protected override float GetTimeBarCountDownTime() { return GetF(0); }
		protected override void SetTimeBarCountDownTime(float val) { SetF(0, val); }
		protected override float GetOriTimeBarCountDownTime() { return GetF(1); }
		protected override void SetOriTimeBarCountDownTime(float val) { SetF(1, val); }
		protected override float GetComboDamageMultiplier() { return GetF(2); }
		protected override void SetComboDamageMultiplier(float val) { SetF(2, val); }
		protected override float GetComboHeartMultiplier() { return GetF(3); }
		protected override void SetComboHeartMultiplier(float val) { SetF(3, val); }
		protected override int GetComboTextCounter() { return GetI(4); }
		protected override void SetComboTextCounter(int val) { SetI(4, val); }
		protected override int GetComboTextDisplayNum() { return GetI(5); }
		protected override void SetComboTextDisplayNum(int val) { SetI(5, val); }
		protected override int GetHaveMoved() { return GetI(6); }
		protected override void SetHaveMoved(int val) { SetI(6, val); }
		protected override int GetTimeBarStarted() { return GetI(7); }
		protected override void SetTimeBarStarted(int val) { SetI(7, val); }
		protected override int GetIsFreeToMoveWithinTime() { return GetI(8); }
		protected override void SetIsFreeToMoveWithinTime(int val) { SetI(8, val); }
		protected override int GetNumGemAteCounter() { return GetI(9); }
		protected override void SetNumGemAteCounter(int val) { SetI(9, val); }
		protected override float GetLv2GemComboFactor() { return GetF(10); }
		protected override void SetLv2GemComboFactor(float val) { SetF(10, val); }
		protected override int GetForceAttackAllEnemy() { return GetI(11); }
		protected override void SetForceAttackAllEnemy(int val) { SetI(11, val); }
		protected override int GetCurrentBattleZoneIndex() { return GetI(12); }
		protected override void SetCurrentBattleZoneIndex(int val) { SetI(12, val); }
		protected override int GetTotalBattleZone() { return GetI(13); }
		protected override void SetTotalBattleZone(int val) { SetI(13, val); }
		protected override int GetCurrentWaveIndex1() { return GetI(14); }
		protected override void SetCurrentWaveIndex1(int val) { SetI(14, val); }
		protected override int GetErrorCode() { return GetI(15); }
		protected override void SetErrorCode(int val) { SetI(15, val); }
	}
}

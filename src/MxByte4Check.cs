using OBDEZA;

/// <summary>
/// Checks DummyData's MByte4 slots, which come in pairs: a value in the even slot and its two's
/// complement in the odd one after it, so every pair adds up to zero.
/// </summary>
public class MxByte4Check
{
	MByte4[] slots;
	uint startSum;

	public void Set(MByte4[] slots)
	{
		this.slots = slots;
	}

	bool Intact(out uint sum)
	{
		sum = 0;
		bool intact = true;
		for (int i = 0; i + 1 < slots.Length; i += 2) {
			intact &= slots[i].uv + slots[i + 1].uv == 0;
			sum += slots[i].uv;
		}
		return intact;
	}

	public void StartCheck(ref int errorCode)
	{
		if (!Intact(out startSum))
			errorCode |= RestoreGameplay.SHADOW_OUTOFRANGEERROR;
	}

	public void EndCheck(ref int errorCode, ref bool error)
	{
		uint sum;
		if (!Intact(out sum) || sum != startSum) {
			errorCode |= RestoreGameplay.SHADOW_OUTOFRANGEERROR;
			error = true;
		}
	}
}

/// <summary>
/// Holds a battle's working values behind abstract getter and setter pairs, which subclasses back
/// with their own storage, and exposes them as plain properties. Flags are stored as ints, where 1
/// reads as true and any other value reads as false. Check first runs StartCheck on the byte array,
/// through mxByte4Check, and on eight protected arrays. It then runs EndCheck on the same objects
/// in the same order with one shared error flag, and if that flag is set it ORs 2048 into
/// errorCode.
/// </summary>
public abstract class DummyData{	//dummyData provides the default set (you can think of it like a template or something)
	/// <summary>
	/// Sixty elements, each created by the constructor; Check hands the whole array to
	/// mxByte4Check.
	/// </summary>
	protected OBDEZA.MByte4[] mxByte4 = new OBDEZA.MByte4[60];

    public protectedIntArray mustDropNum1stPriority = new protectedIntArray(7);
    /// <summary>
    /// Six arrays of seven entries each, created in the constructor.
    /// </summary>
    public protectedIntArray[] mustDropNum2ndPriority = new protectedIntArray[6];
	public protectedIntArray mustDropNumOfLv2 = new protectedIntArray(7);
    public protectedIntArray mustDropNumOfLv1 = new protectedIntArray(7);
	public protectedIntArray matchCountForEachElement = new protectedIntArray(7);
	public protectedIntArray elementMap = new protectedIntArray(7);
	public protectedBoolArray fullCharge = new protectedBoolArray(7);
	public protectedBoolArray isVirtualFullCharge = new protectedBoolArray(7);

	public protectedIntArray canOnlyHaveThisElement = new protectedIntArray(7);
	public protectedIntArray fixedDropArray = new protectedIntArray(7);

	/// <summary>
	/// Fills every slot of both arrays so that neither callers nor Check meet a null element.
	/// </summary>
	public DummyData(){
		for(int i = 0; i < mxByte4.Length; i++)
			mxByte4[i] = new OBDEZA.MByte4();

		for(int i = 0; i < mustDropNum2ndPriority.Length; i++)
			mustDropNum2ndPriority[i] = new protectedIntArray(7);
	}

	abstract protected float GetTimeBarCountDownTime();
	abstract protected void SetTimeBarCountDownTime(float val);
	abstract protected float GetOriTimeBarCountDownTime();
	abstract protected void SetOriTimeBarCountDownTime(float val);
	abstract protected float GetComboDamageMultiplier();
	abstract protected void SetComboDamageMultiplier(float val);
	abstract protected float GetComboHeartMultiplier();
	abstract protected void SetComboHeartMultiplier(float val);
	abstract protected int GetComboTextCounter();
	abstract protected void SetComboTextCounter(int val);
	abstract protected int GetComboTextDisplayNum();
	abstract protected void SetComboTextDisplayNum(int val);
	abstract protected int GetHaveMoved();	//0 == false, 1 == true
	abstract protected void SetHaveMoved(int val);
	abstract protected int GetTimeBarStarted();	//0 == false, 1 == true
	abstract protected void SetTimeBarStarted(int val);
	abstract protected int GetIsFreeToMoveWithinTime();	//0 == false, 1 == true
	abstract protected void SetIsFreeToMoveWithinTime(int val);
	abstract protected int GetNumGemAteCounter();
	abstract protected void SetNumGemAteCounter(int val);
	abstract protected float GetLv2GemComboFactor();
	abstract protected void SetLv2GemComboFactor(float val);
    abstract protected int GetForceAttackAllEnemy(); //0 == false, 1 == true
	abstract protected void SetForceAttackAllEnemy(int val);
    abstract protected int GetCurrentBattleZoneIndex();
    abstract protected void SetCurrentBattleZoneIndex(int val);
    abstract protected int GetTotalBattleZone();
    abstract protected void SetTotalBattleZone(int val);
    abstract protected int GetCurrentWaveIndex1();
    abstract protected void SetCurrentWaveIndex1(int val);
    abstract protected int GetErrorCode();
    abstract protected void SetErrorCode(int val);
	
	//encrypted data - don't modify
    public float timeBarCountDownTime{get{return GetTimeBarCountDownTime();} set{SetTimeBarCountDownTime(value);} }
    public float oriTimeBarCountDownTime{get{return GetOriTimeBarCountDownTime();} set{SetOriTimeBarCountDownTime(value);} }
    /// <summary>
    /// The setter still stores the value while the lock is on, so the stored value comes back once
    /// the lock clears.
    /// </summary>
    public float comboDamageMultiplier{ get {
            //hook.. always return 0.25 if it is locked
        if(Puzzle.instance.lockComboDamageMultiplier.isTrue) return 0.25f;

        return GetComboDamageMultiplier(); } set{SetComboDamageMultiplier(value);} }
    public float comboHeartMultiplier{get{return GetComboHeartMultiplier();} set{SetComboHeartMultiplier(value);} }
    public int comboTextCounter{get{return GetComboTextCounter();} set{SetComboTextCounter(value);} }
    public int comboTextDisplayNum{get{return GetComboTextDisplayNum();} set{SetComboTextDisplayNum(value);} }
    /// <summary>
    /// Reads true only for a stored 1, so a stored 2 or -1 reads false; writing false stores 0.
    /// </summary>
    public bool haveMoved{get{return GetHaveMoved() == 1;} 
        set{ 
            SetHaveMoved(value ? 1 : 0);
        }
    }
    public bool timeBarStarted{get{return GetTimeBarStarted() == 1;}
        set{ 
            SetTimeBarStarted(value ? 1 : 0);
        }
    }
	public bool isFreeToMoveWithinTime{get{return GetIsFreeToMoveWithinTime() == 1;}
        set{ 
            SetIsFreeToMoveWithinTime(value ? 1 : 0);
        }
    }
    public int numGemAteCounter{get{return GetNumGemAteCounter();} set{SetNumGemAteCounter(value);} }
    public float lv2GemComboFactor{get{return GetLv2GemComboFactor();} set{SetLv2GemComboFactor(value);} }
    public int currentBattleZoneIndex { get { return GetCurrentBattleZoneIndex(); } set{ SetCurrentBattleZoneIndex(value);} }
    public int totalBattleZone { get{ return GetTotalBattleZone(); } set{ SetTotalBattleZone(value);} }
    /// <summary>
    /// Unlike the flags exposed as bool, this one is returned as a raw int, so callers compare it
    /// themselves.
    /// </summary>
    public int forceAttackAllEnemy { get{ return GetForceAttackAllEnemy(); } set{ SetForceAttackAllEnemy(value);} }
    public int currentWaveIndex1 { get { return GetCurrentWaveIndex1(); } set{ SetCurrentWaveIndex1(value);} }
    /// <summary>
    /// Check ORs bit 2048 into this value, so bits already set survive; e.g. 4 becomes 2052.
    /// </summary>
    public int errorCode { get{ return GetErrorCode(); } set{ SetErrorCode(value);} }

	/// <summary>
	/// A single instance reused by every Check call, with Set called first each time to pass in the
	/// current array.
	/// </summary>
	MxByte4Check mxByte4Check = new MxByte4Check();
	public void Check()
	{
		// A local that shadows the errorCode property and is shared by the StartCheck calls.
		int errorCode = 0;
		// Shared by every EndCheck call and read only after the last one.
		bool error = false;
		mxByte4Check.Set(mxByte4);
		mxByte4Check.StartCheck(ref errorCode);

		mustDropNumOfLv2.StartCheck(ref errorCode);
		mustDropNumOfLv1.StartCheck(ref errorCode);
		matchCountForEachElement.StartCheck(ref errorCode);
		elementMap.StartCheck(ref errorCode);
		fullCharge.StartCheck(ref errorCode);
		isVirtualFullCharge.StartCheck(ref errorCode);
		canOnlyHaveThisElement.StartCheck(ref errorCode);
		fixedDropArray.StartCheck(ref errorCode);
		
		// Zeroed so that whatever the StartCheck pass left in the local does not carry into the
		// EndCheck pass.
		errorCode = 0;
		// EndCheck runs in the same order as StartCheck above.
		mxByte4Check.EndCheck(ref errorCode, ref error);
		mustDropNumOfLv2.EndCheck(ref errorCode, ref error);
		mustDropNumOfLv1.EndCheck(ref errorCode, ref error);
		matchCountForEachElement.EndCheck(ref errorCode, ref error);
		elementMap.EndCheck(ref errorCode, ref error);
		fullCharge.EndCheck(ref errorCode, ref error);
		isVirtualFullCharge.EndCheck(ref errorCode, ref error);
		canOnlyHaveThisElement.EndCheck(ref errorCode, ref error);
		fixedDropArray.EndCheck(ref errorCode, ref error);
		// The this. prefix reaches the property past the local of the same name, and the bit is
		// ORed onto its current value through SetErrorCode.
		if(error) this.errorCode |= 2048;
	}
}

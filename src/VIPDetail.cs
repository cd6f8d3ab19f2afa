/*
 * Holds VIP data. VipDetail is a user's level and bonuses, VipInfo is one level's requirements and
 * rewards, and VipInformation pairs a level table with the user's detail.
 */
using UnityEngine;

public class VipDetail
{
	public int vipLv;
	public bool isVIP {
		get {
			// Level 0 or below counts as non-VIP.
			return vipLv>0;
		}
	}
	
	public int accumlateValidDiamond;
	public int create;
	public int update;
	
	public int bonusStamina;
	public int bonusSpace;
	public int reviveDiamond;
	public int bonusFriendPt;
	
	public float bonusExperience;
	public float bonusCoin;
	public int vipBonusExp;
	public int vipBonusCoin;
	
}

public class VipInfo {
	
	public int vipLv;
	public int diamondRequest;
	public string vipDescription=string.Empty;
	
	public int bonusStamina;
	public int bonusSpace;
	public int reviveDiamond;
	
	public int bonusMonsterId;
	public int bonusMonsterLv;
	public int bonusMonsterSkillLv;
	public bool hasBonusMonster=false;
	
	public int diamondNeededToUnlock {
		get{
			// Reads the user's accumulated diamonds from Game.runtimeData, which must be set. A
			// request of 500 with 320 accumulated gives 180, and a negative result means the
			// threshold is already passed.
			return diamondRequest - Game.runtimeData.userVipInformation.vipDetail.accumlateValidDiamond;
		}
	}
	
	public bool isAvailable {
		get {
			return diamondNeededToUnlock <= 0;
		}
	}
}

public class VipInformation
{
	public VipInfo[] vipAllInfo;
	public VipDetail vipDetail = new VipDetail();
	/// <summary>
	/// vipAllInfo is left null by this constructor.
	/// </summary>
	public VipInformation(int vipLv, int diamond = 0) {
		this.vipDetail.vipLv = vipLv;
		this.vipDetail.accumlateValidDiamond = diamond;
	}
}

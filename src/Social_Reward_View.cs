/*
 * Lists the player's pending rewards and lets them claim one at a time, or claim every unclaimed,
 * unlocked coin or diamond reward at once. ShouldEnterScene loads and sorts the rewards into the
 * `rewards` field, shows a dialog and refuses entry when there are none, and otherwise builds the
 * scroll list. Tapping a row runs eligibility checks, then a confirmation dialog whose OK button
 * asks for sync data and calls Game.ClaimReward, or stores a callback and refreshes a token when
 * no sync data comes back. The handled reward types finish in _ClaimedReward or in a switch to the
 * card draw view.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using TOS;

public class Social_Reward_View : ListView
{
	/// <summary>
	/// Set in ShouldEnterScene from the count before guest filtering, so in guest mode it can be
	/// true while the list shows zero rows, or false while it shows one. When true, a claim returns
	/// to backView instead of reloading this list.
	/// </summary>
	bool _lastReward;
	List<Reward> rewards;
	/// <summary>
	/// Static, so the scroll offset survives this view being rebuilt after each claim through
	/// SwitchView(SOCIAL_REWARD). The list's scroll callback writes it and ListPrefab.Setup reads
	/// it back; ResetStoredPosition puts it back to the top.
	/// </summary>
	static float _storedPosition = 0;
	public static void ResetStoredPosition(){
		_storedPosition = 0;
	}

	public override void Setup(View.ViewData data = null){
		base.Setup(data);

		// The diamond display type wins over the quest type. A quest type not in the switch leaves
		// _titleName at whatever base.Setup gave it.
		if(Game.runtimeData.rewardDisplayType == RewardDisplayType.DIAMOND_REWARD){
			_titleName = Locale.t("LABEL_TC_35");
		} else {
			switch(Game.runtimeData.questType){
				case QuestType.MISSION:
					_titleName = Locale.t("LABEL_TC_108");
					break;
				case QuestType.PROMOTION:
					_titleName = Locale.t("LABEL_TC_109");
					break;
				case QuestType.REWARD:
					_titleName = Locale.t("LABEL_TC_169");
					break;
				case QuestType.VIP:
					_titleName = Locale.t("LABEL_TC_170");
					break;
			}
		}
	}
	public override void SetupTitleBar(){
		base.SetupTitleBar();

		// The sorting-options popup carries the two claim-all actions instead of sort orders. VIP
		// quests get no button to open it.
		SortingOptions.Setup(_CreateSortingOptions());
		if(Game.runtimeData.questType != QuestType.VIP){
			titleBar.EnableButton(Locale.t("LABEL_TC_158"), MenuTitleBar.ButtonType.LIST, ()=>{
				SortingOptions.Prompt(false); 
			});
		}
	}

	List<SortingOptions.Option> _CreateSortingOptions(){
		var options = new List<SortingOptions.Option>();
		options.Add(new SortingOptions.Option(
			Locale.t("LABEL_TC_160"),
			()=>{_ClaimAll(ClaimRewardAllType.DIAMOND);},
			20f
			)
		);
		options.Add(new SortingOptions.Option(
			Locale.t("LABEL_TC_159"),
			()=>{_ClaimAll(ClaimRewardAllType.COIN);},
			0f
			)
		);
		return options;
	}
	/// <summary>
	/// Counts claimable rewards of the requested currency before calling the server. For example,
	/// with rewards [coin claimed, coin open, diamond locked], COIN gives a count of 1 and the
	/// claim goes ahead, while DIAMOND gives 0 and only the message dialog appears.
	/// </summary>
	void _ClaimAll(ClaimRewardAllType type){

		var rewardCount = 0;
		rewards.ForEach((Reward reward)=>{
			if(type == ClaimRewardAllType.COIN && reward.rewardType == Reward.Type.COIN && !reward.claimed && !reward.isLocked){
				rewardCount ++;
			} else if (type == ClaimRewardAllType.DIAMOND && reward.rewardType == Reward.Type.DIAMOND && !reward.claimed && !reward.isLocked){
				rewardCount ++;
			}
		});
		if(rewardCount > 0){
			// The claim runs inside SwitchView. The result is passed to the animation as the
			// amount, and the animation's completion calls _ClaimedReward to leave or reload the
			// list.
			ViewController.SwitchView(()=>{
				var tencentLoginData = TencentManager.GetInstance().RequestSyncData(null,null, TencentManager.STATE_CLAIM_REWARD);
				Game.ClaimAllReward(type, Game.runtimeData.questType, tencentLoginData,(result)=>{
					if(type == ClaimRewardAllType.COIN){
						CutsceneAnimationController.CreateGold(result, ()=>{
							_ClaimedReward();
						});
					} else if (type == ClaimRewardAllType.DIAMOND){
						CutsceneAnimationController.CreateDiamondReward(result, ()=>{
							_ClaimedReward();
						});
					}
					// Cleared as soon as the animation has started, without waiting for it to
					// finish.
					ViewController.waiting = false;
				}); 
			});
		} else {
			var builder = new DialogBuilder();
			builder.SetTitle(Locale.t("LABEL_TC_161"));
			builder.SetMessage(Locale.t("LABEL_TC_162"));
			builder.AddButton(Locale.t("LABEL_OK"), null);
			builder.Show();
		}
	}
	public override bool ShouldEnterScene() {
		// `rewards` is filled only here, and _ClaimAll and _lastReward depend on it, so the view
		// must enter before either is used. It is not guest-filtered, so claim-all also counts
		// rewards that the list hides.
		rewards = Game.GetSortedReward(Game.runtimeData.rewards, Game.runtimeData.rewardDisplayType);
		if(rewards.Count <= 0) {
			var builder = new DialogBuilder();
			builder.SetMessage(Locale.t("DIALOG_57"));
			builder.AddButton(Locale.t("LABEL_BACK"), ()=>{
				ViewController.SwitchView(backView);
			});
			builder.Show();

			// Returning false blocks entry. The dialog's Back button is then the way out.
			return false;
		}

		var listDatas = new ListViewAdapter();
		_lastReward = rewards.Count == 1;
		foreach(var r in rewards){
			if(Game.runtimeData.IsGuestMode()){
				// In guest mode, categories that _IsIMReward accepts are left out of the rows.
				if(!_IsIMReward(r.category)) listDatas.Add(r);
			} else { listDatas.Add(r); }
		}

		// Writes the scroll position on every change, so a later rebuild scrolls back to the same
		// place.
		listPrefab = ListPrefab.Create(transform, (float position)=>{ _storedPosition = position;});
		listPrefab.Setup(listDatas, Core.globalPrefab.ScrollMenuOptionReward, _storedPosition);

		if(Game.tutorialMode) SetupTutorial();

		return base.ShouldEnterScene();
	}

	/// <summary>
	/// Returns true only for the five listed category strings. Any other value, including null,
	/// reaches default and returns false.
	/// </summary>
	static bool _IsIMReward(string category){
		switch(category){
		case "wechat-login":
		case "wechat-level":
		case "tencent-vip-repeat":
		case "tencent-vip-login":
		case "platformfriends":
			return true;
		default:
			return false;
		}
	}

	ViewIndex backView{
		get{
			// EMPTY_VIEW means no origin was recorded, so the view falls back to QUEST_MENU.
			if(Game.runtimeData.gotoRewardFrom != ViewIndex.EMPTY_VIEW){
				return Game.runtimeData.gotoRewardFrom;
			}
			return ViewIndex.QUEST_MENU;
		}
	}
	public override void BackPressed(){
		ViewController.SwitchView(backView);
		AudioController.sfx.Play (SfxId.BACK_PRESS);
		base.BackPressed();
	}

	public override void OnItemTapped (object data, ScrollMenuOption listOption){
		if(TutorialController.currentStep == TutorialController.Step.PHASE5_REWARD){
			MenuLayer.KillTutorMask();
			if(Arrow.instance != null) Arrow.instance.Kill();
		}

		AudioController.sfx.Play (SfxId.MENUOPTION_CLICK);
		var _reward = (Reward)data;
		// Card and lucky-draw rewards need inventory space. When the inventory is full, the
		// InventoryRequire flow reopens this view and no claim is made.
		if(_reward.rewardType == Reward.Type.CARD || _reward.rewardType == Reward.Type.LUCKYDRAW){
			if(Game.runtimeData.user.inventory.isFull){
				new InventoryRequire(()=>{
					ViewController.SwitchView(viewIdentifier);
				});
				return;
			}
		}
		// Blocks a stamina recovery reward while stamina is already at its maximum.
		if(_reward.rewardType == Reward.Type.RECOVERY && Game.runtimeData.user.currentStamina == Game.runtimeData.user.maxStamina){
			var builder = new DialogBuilder();
			builder.SetMessage(Locale.t("DIALOG_31"));
			builder.AddButton(Locale.t("LABEL_OK"), null);
			builder.Show();
			return;
		}

		var dialog = new DialogBuilder();
		dialog.SetTitle(Locale.t("DIALOG_136"));
		dialog.SetMessage(_reward.message);
		// Shows a copy of the tapped row inside the dialog, and the row itself stays in the list.
		dialog.AddSubView(Instantiate(listOption.gameObject) as GameObject);
		dialog.AddButton(Locale.t("LABEL_OK"), ()=>{
			ViewController.SwitchView(()=>{
				if(Game.tutorialMode){
					if(Arrow.instance != null) Arrow.instance.Kill();
					MenuLayer.KillTutorMask();
					TutorialController.Continue();
				}
				// Snapshots the collected monster ids before claiming, so that isNewCard can later
				// test the first drawn card against the collection as it was before the draw.
				Game.runtimeData.storedCollectedMonstersId = Game.runtimeData.user.collectedMonsterIds.ToList<int>();
				var tencentLoginData = TencentManager.GetInstance().RequestSyncData(null,null, TencentManager.STATE_CLAIM_REWARD);
				// Null sync data takes the deferred path in the else branch instead of claiming
				// now.
				if(tencentLoginData!=null){
                    Debug.Log("Current reward type is " + _reward.rewardType);
					Game.ClaimReward(_reward.rewardId, (diamondCompensated, pendingDiamond, claimAllAmount)=>{
						// Compensation takes precedence here only when pendingDiamond is also
						// true. The stored callback below checks diamondCompensated alone.
						if(diamondCompensated > 0 && pendingDiamond){
							CutsceneAnimationController.CreateDiamondCompensation(diamondCompensated, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.DIAMOND){
							// do not need to play this down when is gift box unopened
							if(!pendingDiamond)
								CutsceneAnimationController.CreateDiamondReward(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.CARD ||  _reward.rewardType == Reward.Type.LUCKYDRAW){
							// lastLuckyDrawCards must hold at least one card at this point, since
							// index 0 is read without a check.
							Game.runtimeData.isNewCard = !Game.runtimeData.storedCollectedMonstersId.Contains( Game.runtimeData.lastLuckyDrawCards[0].monsterId);
							// After the draw screen, play goes back to the origin view if this was
							// the only reward, and otherwise back to this list.
							Game.runtimeData.afterLuckyDrawView = _lastReward ? backView : viewIdentifier;
							Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.DIAMOND;
							// Bronze and normal rarity downgrade the draw presentation from
							// DIAMOND to NONE.
							if(Game.runtimeData.lastLuckyDrawCards[0].rare == Monster.RareType.BRONZE || Game.runtimeData.lastLuckyDrawCards[0].rare == Monster.RareType.NORMAL){
								Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.NONE;
							}
							if(Game.runtimeData.lastLuckyDrawCards.Count > 1){
								Game.runtimeData.isRewardResult = true;
							}
							// This branch skips _ClaimedReward. It reloads the rewards and user
							// info, then goes straight to the draw view.
							Game.GetRewardList(()=>{
								Game.UserInfoUpdated();
								ViewController.SwitchView(ViewIndex.DRAWCARD_FRIEND_DRAW);
							});
						} else if(_reward.rewardType == Reward.Type.COIN){
							CutsceneAnimationController.CreateGold(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.RECOVERY){
							CutsceneAnimationController.CreateStamina(true, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.FRIENDPOINT){
							CutsceneAnimationController.CreateFriendPoint(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.FRIEND_SLOT) {
							CutsceneAnimationController.CreateFriendSlot(null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.INVENTORY){
							CutsceneAnimationController.CreateInventory(null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.RENTAL_HELPER){
							CutsceneAnimationController.CreateTCHelper(null);
							_ClaimedReward();
						}
					}, true, tencentLoginData);
				}else{
					// Without sync data, the reward id and a per-type handler that repeats the one
					// above are stored in static fields, and a token refresh is started.
					PresetDialog.Create.TencentNotAuthorize(viewIdentifier);
					TencentManager.outsideNum = _reward.rewardId;

					TencentManager.calimRewardAction = new System.Action<int, bool, int>((diamondCompensated, pendingDiamond, amount)=>{
						if(diamondCompensated > 0){
							CutsceneAnimationController.CreateDiamondCompensation(diamondCompensated, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.DIAMOND){
							// do not need to play this down when is gift box unopened
							if(!pendingDiamond)
								CutsceneAnimationController.CreateDiamondReward(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.CARD ||  _reward.rewardType == Reward.Type.LUCKYDRAW){
							Game.runtimeData.isNewCard = !Game.runtimeData.storedCollectedMonstersId.Contains( Game.runtimeData.lastLuckyDrawCards[0].monsterId);
							Game.runtimeData.afterLuckyDrawView = _lastReward ? backView : viewIdentifier;
							Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.DIAMOND;
							if(Game.runtimeData.lastLuckyDrawCards[0].rare == Monster.RareType.BRONZE || Game.runtimeData.lastLuckyDrawCards[0].rare == Monster.RareType.NORMAL){
								Game.runtimeData.luckyDrawType = Game.RuntimeData.LuckyDrawType.NONE;
							}
							if(Game.runtimeData.lastLuckyDrawCards.Count > 1){
								Game.runtimeData.isRewardResult = true;
							}
							Game.GetRewardList(()=>{
								Game.UserInfoUpdated();
								ViewController.SwitchView(ViewIndex.DRAWCARD_FRIEND_DRAW);
							});
						} else if(_reward.rewardType == Reward.Type.COIN){
							CutsceneAnimationController.CreateGold(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.RECOVERY){
							CutsceneAnimationController.CreateStamina(true, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.FRIENDPOINT){
							CutsceneAnimationController.CreateFriendPoint(_reward.rewardValue, null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.FRIEND_SLOT) {
							CutsceneAnimationController.CreateFriendSlot(null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.INVENTORY){
							CutsceneAnimationController.CreateInventory(null);
							_ClaimedReward();
						} else if(_reward.rewardType == Reward.Type.RENTAL_HELPER){
							CutsceneAnimationController.CreateTCHelper(null);
							_ClaimedReward();
						}
					});

					TencentManager.GetInstance().TC_RefreshToken(Game.runtimeData.registrationType, TencentManager.STATE_CLAIM_REWARD);
				}
			});
		});
		// In tutorial mode there is no Cancel button, so the dialog can only be confirmed.
		if(!Game.tutorialMode){
			dialog.AddButton(Locale.t("LABEL_CANCEL"), null);
		}
		dialog.Show();
	}

	/// <summary>
	/// Each call rebuilds this view through Quest_Menu_View.GetRewardList and
	/// SwitchView(SOCIAL_REWARD), which runs ShouldEnterScene again with fresh data and the stored
	/// scroll position. When _lastReward is true it simply leaves instead.
	/// </summary>
	void _ClaimedReward(){
		if(_lastReward){
			ViewController.SwitchView(backView);
		}else{
			Quest_Menu_View.GetRewardList(Game.runtimeData.questType, ()=>{
				ViewController.SwitchView(ViewIndex.SOCIAL_REWARD);
			});
		}		
	}

	/// <summary>
	/// Only two tutorial steps draw anything here. Both show a modal owl dialog and place the mask
	/// and arrow, and the world-map step also advances the tutorial once OK is pressed.
	/// </summary>
	public override void SetupTutorial () {
		switch (TutorialController.currentStep) {
		case TutorialController.Step.PHASE5_REWARD:
			Common.CreateGameMenuMask(new Rect(0, 230, 600, 100));
			Owl.Create(false);
			var dialog = new DialogBuilder();
			dialog.SetTitle(Locale.t("TUTORIAL_TC_34"));
			dialog.AddButton(Locale.t("LABEL_OK"), () => {
				Owl.instance.Kill();
				if(Arrow.instance != null) Arrow.instance.Kill();
				Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(300, -330, -200), Arrow.direction.UP);
				Arrow.instance.PlayAnimation();
			});
			dialog.Show(true);
			// Appended with +=, so each run of this step adds another handler that removes the
			// mask and clears waiting when the view switches.
			onSwitchingView += () => { 
				MenuLayer.KillTutorMask();
				ViewController.waiting = false;
			};
			break;
		case TutorialController.Step.PHASE5_SELECT_WORLDMAP:
			if(Arrow.instance != null) Arrow.instance.Kill();
			Owl.Create(false);
			dialog = new DialogBuilder();
			dialog.SetTitle(Locale.t("TUTORIAL_TC_33"));
			dialog.AddButton(Locale.t("LABEL_OK"), () => {
				Owl.instance.Kill();
				if(Arrow.instance != null) Arrow.instance.Kill();

				Common.CreateGameMenuMask(new Rect (230, 780, 180, 180), true);
				Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(320, -780, -200), Arrow.direction.DOWN);
				Arrow.instance.PlayAnimation();

				TutorialController.Continue();
			});
			dialog.Show(true);
			break;
		}
	}
}

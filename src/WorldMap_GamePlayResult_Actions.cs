/*
 * Drives the post-battle result screen as a chain of coroutine steps: gold and experience count
 * up, then any level-ups, stage clear, record break and skill level-ups play, then loot cards are
 * revealed, followed by an optional share dialog. Init snapshots the pre-battle data and queues
 * the first step. Each step queues the next through AddAction, which either starts it at once or
 * waits for a tap on touchHandler. _Leave then shows ranking pass-through dialogs or the
 * friend-point flow, and finally switches back to the world map. Setup must run before Init so
 * that taps reach _NextAction.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ResourcesManager;



using GameJSON;
public class WorldMap_GamePlayResult_Actions : iMonoBehaviour {
	public Button touchHandler;
	public WorldMap_GamePlayResult_Panel_Result resultPanel_CO;
	public WorldMap_GamePlayResult_Panel_Loot lootPanel_CO;

	private GameJSON.FloorClear _floorClearData;
	private Game.RuntimeData.DataBeforeGamePlay _storedStatus;
	private List<Loot> _lootItems;
	/// <summary>
	/// Progress value at which the count-up sound last played; -1 means it has not played yet for
	/// the current tween.
	/// </summary>
	private float _lastAudioPlayedValue;
	/// <summary>
	/// How many sounds a count-up tween is spread over: the tween range is divided by this to get
	/// the sound interval.
	/// </summary>
	private int _audioPlayCount = 5;
	/// <summary>
	/// Running experience shown across repeated experience passes, so the label keeps counting up
	/// after each level-up instead of restarting at zero.
	/// </summary>
	private int totalExpGain;
	/// <summary>
	/// Monster ids from this loot that were not collected before the battle, each listed once;
	/// passed to the loot panel for card reveal.
	/// </summary>
	private List<int> _newMonstersId = new List<int>();

	public GameObject levelUpAnimation_Prefab;
	public GameObject stageClearAnimation_Prefab;
	public GameObject skillLvUpPrefab;
	public GameObject breakRecordAnimation_Prefab;

	/// <summary>
	/// The single pending step; assigning it replaces any earlier one, and _NextAction clears it
	/// after starting it so a step runs at most once.
	/// </summary>
	private event IEnumeratorDelegate nextAction;

	public void Setup()
	{
		touchHandler.onTap += _NextAction;
		resultPanel_CO.Setup();
		lootPanel_CO.Setup();
	}

	/// <summary>
	/// Stores the clear data, snapshots the pre-battle user and stage state, and fills the result
	/// panel with starting values before any animation runs.
	/// </summary>
	public void Init(GameJSON.FloorClear floorClearData){
		_floorClearData = floorClearData;
		_storedStatus = Game.runtimeData.dataBeforeGamePlay;
		
		
		// Gold starts at zero and is counted up later by the gold step.
		resultPanel_CO.SetGoldGain(0,0,_floorClearData.data.isQQVip,0);

		resultPanel_CO.SetFloor(_storedStatus.floor.name);
		resultPanel_CO.SetStage(_storedStatus.stage.name);
		resultPanel_CO.SetLevel(_storedStatus.user.level,0);
		resultPanel_CO.SetExp(_storedStatus.user.currentLevelExp,_storedStatus.user.currentLevelMaxExp);

		//handle special stage case (no stamina, no record)
		if(_storedStatus.stage.type == Stage.Type.UNLIMITED || _storedStatus.floor.isNoRetry){
			resultPanel_CO.isSpecial();
		}

		_lootItems = new List<Loot>();
		// Server loot entries are wrapped in Loot objects; _AutoAction_ResultPanel_MoveUp later
		// uses their count to decide whether the card panel is shown.
		foreach(var item in _floorClearData.data.loots){
			_lootItems.Add(new Loot(item));
		}
		
		
		
			
		// A monster counts as new only if it was not collected before the battle and has not
		// already been added from this loot, so two copies of one new monster give one id.
		foreach(var item in _lootItems){
			if(item.type == Loot.Type.MONSTER){
				int getMonsterId = item.card.monsterId;
				if(!_newMonstersId.Contains(getMonsterId) &&
				  !_storedStatus.collectedMonstersId.Contains(getMonsterId)){
					_newMonstersId.Add(getMonsterId);
				}
			}
		}

		Game.runtimeData.resultLastStageId = _storedStatus.stage.stageId;

		lootPanel_CO.SetMaskedCard(_lootItems, _newMonstersId);

		// Starts the chain immediately, since the step is not tap-started.
		AddAction(new StepAction(false, _AutoAction_ResultPanel_WalkIn));
	}
	
	/// <summary>
	/// Resets the time scale to normal for every new step. A tap-started step waits for a tap. Any
	/// other step runs at once; if it has a skip action, the pending slot is then filled with
	/// _FastForward, so a tap during that step speeds time up.
	/// </summary>
	private void AddAction(StepAction stepAction) {
		Time.timeScale = 1f;
        if(stepAction._isPressToStart)
			nextAction = stepAction._autoPlayAction;
		else
		{
			nextAction = stepAction._autoPlayAction;
			_NextAction();
			if(stepAction._pressSkipAction != null)
				nextAction = _FastForward;
		}
    }
	
	/// <summary>
	/// Clears the pending slot and runs the game at 2.5 times speed until the next AddAction resets
	/// it to 1.
	/// </summary>
	IEnumerator _FastForward()
    {
		nextAction = null;
		Time.timeScale = 2.5f;
		yield return null;
	}

	/// <summary>
	/// Called by taps and by AddAction. It starts the pending step as a coroutine and empties the
	/// slot, so a second tap with nothing pending does nothing.
	/// </summary>
	void _NextAction(){
		if(nextAction != null){
			StartCoroutine(nextAction());
			nextAction = null;
		}
	}
	
	/// <summary>
	/// Skips straight to _Leave when social feeds are off, there are no waves to share, or the
	/// player is a guest. Otherwise it builds a share dialog whose title depends on win or wave
	/// count and whose buttons depend on the registration type. Registration types other than the
	/// two handled get only the Cancel button.
	/// </summary>
	IEnumerator _ShowShareGameResultDialog(){
		
		if(!Game.Config.socialFeedOn ||
		   Game.runtimeData.gameShareWaveNum <= 0 ||
		   Game.runtimeData.IsGuestMode()
		  )
		{
			//move to next display
			StartCoroutine(_Leave());
			yield return null;
		}
		else
		{
			//create the dialog
			var db = new DialogBuilder();
		
			//take the content from runtime data
			var getTitle = (Game.runtimeData.gameShare_isWin == true)?
				Locale.t("LABEL_TC_152"):
				Locale.t("LABEL_TC_194",new object[]{"@num",Game.runtimeData.gameShareWaveNum});
		
			db.SetMessage(getTitle);

            var loginType = Game.runtimeData.registrationType;
            TencentManager.ShareType shareType = TencentManager.ShareType.TC_SHARE_TYPE_NONE;
            // Install state 0 means sharing can proceed; any other value, or running inside the
            // web view, shows an alert instead.
            int getInstallState = TencentManager.isTCApplicationInstall(loginType);
            switch (loginType)
            {
                case "qq":
                    db.SetTitle(Locale.t("DIALOG_274"));

                    db.AddButton(
                        Locale.t("LABEL_TC_101"),
                        () =>
                        {

                            if (getInstallState == 0 && !TencentManager.IsQQWebView)
                            {

                                shareType = TencentManager.ShareType.TC_NORMAL_SHARE;
                                _CreateGameResultSharePage(shareType);

                            }

                            else
                            {
                                var alertDb = new DialogBuilder();
                                alertDb.SetTitle(Locale.t("LABEL_TC_231"));
                                alertDb.AddButton(
                                    Locale.t("LABEL_OK"),
                                    () =>
                                    {
                                        // Closing the alert re-shows the share dialog so the
                                        // player can choose again.
                                        db.Show(false);
                                    },
                                    false, true, 500f
                                );

                                alertDb.Show(false);
                            }

                        },
                        false, true, 500f
                    );

                    db.AddButton(
                        Locale.t("LABEL_TC_68"),
                        () =>
                        {

                            if (getInstallState == 0 && !TencentManager.IsQQWebView)
                            {
                                // The friend-zone share sets the block flag; Cancel resets it.
                                TencentManager.blockButton = true;
                                shareType = TencentManager.ShareType.TC_FRIEND_ZONE_SHARE;
                                _CreateGameResultSharePage(shareType);
                            }
                            else
                            {

                                var alertDb = new DialogBuilder();
                                alertDb.SetTitle(Locale.t("LABEL_TC_231"));
                                alertDb.AddButton(
                                    Locale.t("LABEL_OK"),
                                    () =>
                                    {
                                        db.Show(false);
                                    },
                                    false, true, 500f
                                );

                                alertDb.Show(false);
                            }

                        },
                        false, true, 500f, false, 0, false, true
                    );
                    break;
                case "wechat":
                    db.SetTitle(Locale.t("LABEL_TC_31"));
                    db.AddButton(
                        Locale.t("LABEL_TC_69"),
                        () =>
                        {
                            shareType = TencentManager.ShareType.TC_NORMAL_SHARE;
                            _CreateGameResultSharePage(shareType);
                        },
                        false, true, 500f
                    );

                    db.AddButton(
                        Locale.t("LABEL_TC_67"),
                        () =>
                        {
                            TencentManager.blockButton = true;
                            shareType = TencentManager.ShareType.TC_FRIEND_ZONE_SHARE;
                            _CreateGameResultSharePage(shareType);
                        },
                        false, true, 500f, false, 0, false, true
                    );
                    break;
            }
			db.AddButton(
				Locale.t("LABEL_CANCEL"),
				() =>
				{
					
					// Cancel leaves and clears the share manager's callbacks so a later share
					// result cannot trigger leftover handlers.
					StartCoroutine(_Leave());
					TencentManager.blockButton = false;
					TencentManager.successAction = null;
					TencentManager.failAction = null;
					TencentManager.cancelAction = null;

				},
				false,true,500f
			);
			
			db.Show(false);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// Loads the result share page; both closing it and finishing the screenshot share hide it and
	/// continue to _Leave. The screenshot is only taken after the page has finished showing.
	/// </summary>
	private void _CreateGameResultSharePage(TencentManager.ShareType shareType){
		
		//loadandshowprefab
		var gamePlayResultShare = PrefabLoader.Load<GameResult_Prefab>(PrefabLoader.ID.GameResult_Prefab);
		gamePlayResultShare.Setup(_floorClearData,() =>
		{
			//once press close, we got to leave
			gamePlayResultShare.Hide();
			StartCoroutine(_Leave());
		});
		
		var getTitle = (Game.runtimeData.gameShare_isWin == true)?
			Locale.t("LABEL_TC_152"):
			Locale.t("LABEL_TC_194",new object[]{"@num",Game.runtimeData.gameShareWaveNum});
		
		
		gamePlayResultShare.Show(() => 
		{
			Game.TencentShareScreenShot(() =>
			{
				gamePlayResultShare.Hide();
				StartCoroutine(_Leave());
				
			},shareType,getTitle);
		});
		
	}

	/// <summary>
	/// Resets the win flag and removes tap handlers so no queued step can fire after leaving. It
	/// then shows ranking pass-through dialogs when the player overtook others, or goes to the
	/// friend-point flow.
	/// </summary>
	IEnumerator _Leave(){
		Game.runtimeData.gameShare_isWin = false;

		touchHandler.CleanEvents();
		yield return null;

		if(_floorClearData.data.isPassThrough)
		{
			var betterResult = PrefabLoader.Load<WorldMap_GamePlayResult_BetterResult>(PrefabLoader.ID.BetterRanking_Prefab);
			yield return null;
			var selfUser = new RankingUser(_floorClearData.data.selfUser);
			var passThroughUser = new RankingUser(_floorClearData.data.passThroughUser);
			var passThroughUserJsonList = _floorClearData.data.passThroughUserList;
			List<RankingUser> passThroughUserList = new List<RankingUser>();
			// Converts each overtaken user from JSON before building the dialog chain.
			foreach(GameJSON.RankingUser getUser in passThroughUserJsonList)
			{
				RankingUser getPassThroughUser = new RankingUser(getUser);
				passThroughUserList.Add(getPassThroughUser);
			}
			SetUpPassThroughPrefab(betterResult, selfUser, passThroughUserList, _floorClearData);
		}
		else
		{
			_FriendPointFlow();
		}
	}
	
	/// <summary>
	/// Helper with anonymous value 1 gets a friend-request dialog, with a points title only when
	/// points were earned. Any other helper with points and an anonymous value other than 2 gets a
	/// points dialog. Every other case goes straight to the world map. Both dialogs open after
	/// switching to the empty view.
	/// </summary>
	private void _FriendPointFlow(){
		
		int earnedFriendPoints = _floorClearData.data.friendpoint;
		
		if(_storedStatus.helper != null && _storedStatus.helper.anonymous == 1){
			ViewController.SwitchView(ViewIndex.EMPTY_VIEW, ()=>{
				
				//Send Friend Request
				var db = new DialogBuilder();
				
				//Instead of using static variable
				//It parses from backend with bonus
				if(earnedFriendPoints > 0){
					db.SetTitle(Locale.t("DIALOG_13", new object[] { "@num", earnedFriendPoints}));
				}
				
				db.SetMessage(Locale.t("DIALOG_15"));
		
				var helper = Object.Instantiate(Core.globalPrefab.ScrollMenuOptionHelper) as GameObject;
				var menu = helper.GetComponent<ScrollMenuOptionHelper>();
				menu.Init( new ScrollMenuOptionHelper.Content(_storedStatus.helper, SortType.ATTRIBUTE, ScrollMenuOptionHelper.Content.Type.REQUEST, false) );
		
				db.AddSubView(menu.gameObject);
		
				db.AddButton(Locale.t("LABEL_OK"), ()=>{
					// A full friend list shows a preset notice instead, and its close still leads
					// to the world map.
					if(!Game.runtimeData.user.isFriendsFull){
						_GotoWorldMap();
						Game.SendFriendRequestInBackground(_storedStatus.helper.uid);
					}
					else
					{	
						PresetDialog.Create.BattleResult_AddFriendsFull(_GotoWorldMap).Show(false);
					}
				},false,true, 500f);

				db.AddButton(Locale.t("LABEL_CANCEL"), _GotoWorldMap, false,true, 500f);

				db.Show(false);
			});	
		}
		
		else if(_storedStatus.helper != null && earnedFriendPoints > 0 && _storedStatus.helper.anonymous != 2){
			ViewController.SwitchView(ViewIndex.EMPTY_VIEW, ()=>{
				var db = new DialogBuilder();

				//Instead of using static variable
				//It parses from backend with bonus
				db.SetTitle(Locale.t("DIALOG_13", new object[] { "@num", earnedFriendPoints}));
				db.SetMessage(Locale.t("DIALOG_14", new object[] { "@num", Game.runtimeData.user.friendPoint}));

				var helper = Object.Instantiate(Core.globalPrefab.ScrollMenuOptionHelper) as GameObject;
				var menu = helper.GetComponent<ScrollMenuOptionHelper>();
				menu.Init( new ScrollMenuOptionHelper.Content(_storedStatus.helper, SortType.ATTRIBUTE, ScrollMenuOptionHelper.Content.Type.FRIEND, false) );

				db.AddSubView(menu.gameObject);

				db.AddButton(Locale.t("LABEL_OK"), _GotoWorldMap, false, true, 500f);

				db.Show(false);
			});	
		}
		
		else {
			_GotoWorldMap();
		}
	}
	
	/// <summary>
	/// The world-map target depends on the zone type and the tutorial step; remote-notification
	/// registration is requested first when flagged.
	/// </summary>
	void _GotoWorldMap(){
		if(Game.runtimeData.askForNotification)
			Game.RegisterForRemoteNotifcation();


		if(Game.runtimeData.currentZone.isStoryZone){
			ViewController.SwitchView(ViewIndex.WORLDMAP_FLOOR);
		}
		//delay for shop tutorial
		else if(TutorialController.currentStep == TutorialController.Step.PHASE4_SELECT_SHOP){
			//set sorting type to date
			Game.runtimeData.currentSortingType.inventory = 8;
			Game.runtimeData.currentSortingType.team = 8;
			Game.runtimeData.currentSortingType.helper = 8;
			Game.runtimeData.currentSortingType.sell = 8;
			Game.runtimeData.currentSortingType.upgrade = 8;

			// During the shop tutorial, the view switch waits for patching: idle or failed
			// patching is started, patching already in progress gets a finish callback and is
			// switched to normal mode, and done or unknown status goes straight to the map.
			ViewController.SwitchView(()=>{
				switch (PatchManager.status)
				{
					case PatchManager.Status.IDLE:
					case PatchManager.Status.FAILED:
						PatchManager.Start(() => {
							ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
						});
						break;
					case PatchManager.Status.BEGIN:
					case PatchManager.Status.WAITING:
					case PatchManager.Status.PROGRESSING:
						PatchManager.onFinish = () => {
							ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
						};
						PatchManager.SwitchMode(PatchManager.Mode.NORMAL);
						break;
					case PatchManager.Status.DONE:
					default:
						ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
						break;
				}
			});
		}
		else{
			ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
		}
	}

	/// <summary>
	/// Tweens a value over 0.4 s on this object, so iTween.Stop(gameObject) in a skip step halts it
	/// and its completion callback does not fire. Callers tween from 0 to 1 and scale their totals
	/// by that fraction.
	/// </summary>
	void _ValueChange(float fromVal, float toVal, bool playAudio, System.Action<float> onUpdate, System.Action onComplete = null, TOS.SfxId audioId = TOS.SfxId.DATA_CHANGE){
		_lastAudioPlayedValue = -1;
		iTween.ValueTo(gameObject, iTween.Hash(
			"from",fromVal,
			"to",toVal,
			"time",0.4f,
			"onupdate", (System.Action<object>)((newVal)=>{
				if(onUpdate != null){
					onUpdate((float)newVal);
				}
				if(playAudio){
					_PlayDataChangeAudio(0, toVal, (float)newVal, audioId);
				}
			}),
			"oncomplete",(System.Action<object>)((newVal)=>{
				if(onComplete != null){
					onComplete();
				}
			})
		));
	}

	/// <summary>
	/// Spaces sounds along the tween. For a tween from 0 to 1 with 5 plays, the interval is 0.2:
	/// the first update plays because the marker starts at -1, and later updates play each time
	/// progress moves at least 0.2 past the last play. Equal ends play nothing.
	/// </summary>
	void _PlayDataChangeAudio(float fromValue, float toValue, float currentValue, TOS.SfxId audioId = TOS.SfxId.DATA_CHANGE){
		
		if(fromValue == toValue){
			return;
		}
		
		currentValue = Mathf.Abs(currentValue);
		fromValue = Mathf.Abs(fromValue);
		toValue = Mathf.Abs(toValue);

		float interval = (toValue - fromValue) / _audioPlayCount;
		if(_lastAudioPlayedValue < fromValue){
			_lastAudioPlayedValue = currentValue;
			_PlayDataChangeAduio(audioId);
		}
		if(_lastAudioPlayedValue + interval <= currentValue){
			_lastAudioPlayedValue = currentValue;
			_PlayDataChangeAduio(audioId);
		}
	}

	void _PlayDataChangeAduio(TOS.SfxId audioId = TOS.SfxId.DATA_CHANGE){
		AudioController.sfx.Play(audioId);
	}

	/// <summary>
	/// Slides both panels to local x 1200 over one second.
	/// </summary>
	public void OnExit(){

		iTween.MoveTo(resultPanel_CO.gameObject, iTween.Hash("x", 1200f, "islocal", true, "time", 1f));
		iTween.MoveTo(lootPanel_CO.gameObject, iTween.Hash("x", 1200f, "islocal", true, "time", 1f));
	}
	
	/// <summary>
	/// Returns the platform-friend flag for the uid, or false when the social manager has no info
	/// for that user.
	/// </summary>
	public bool IsIMFriend(int uid)
	{
		
		var getInfo = SocialPlatformManager.GetInstance().GetUserInfoByUid(uid);
			
		if(getInfo != null)
		{
			return getInfo.isPlatformFriend;
		}
		
		return false;
	}
	
	//Store List to prevent animation destroy problem
	public void SetUpPassThroughPrefab(	WorldMap_GamePlayResult_BetterResult betterResult ,RankingUser selfUser,
										List<RankingUser> passThroughUserLst, GameJSON.FloorClear clearFloorData)
	{
		// Builds one dialog action per overtaken user. All actions share the getUser index and the
		// getPreviousRanking counter, so each dialog shows the user at the current index. Non-last
		// buttons advance both counters and call the next action. With 3 users and a previous
		// ranking of 10, the dialogs show 10 to 9, 9 to 8 and 8 to 7, and the last button opens
		// the friend-point flow.
		List<System.Action> passThroughActionList = new List<System.Action>();
		int getUser = 0;
		int getPreviousRanking = clearFloorData.data.previousRanking;

		//using descend to solve the ranking problem
		for(int i = passThroughUserLst.Count - 1; i >= 0; i--)
		{
			System.Action action = null;
			System.Action getAction = 
			()=>{
				betterResult = null;
				betterResult = PrefabLoader.Load<WorldMap_GamePlayResult_BetterResult>(PrefabLoader.ID.BetterRanking_Prefab);

				RankingUser passThroughUser = passThroughUserLst[getUser];

				betterResult.Setup(selfUser, passThroughUser, getPreviousRanking, getPreviousRanking - 1, () => {
					//Close process
				});

				DialogBuilder db = new DialogBuilder();
				db.SetTitle(Locale.t("LABEL_TC_1"));
				db.AddSubView(betterResult.gameObject);
		
				//If is not a platform user
				if(!IsIMFriend(passThroughUser.uid)){
			
					if(getUser == passThroughUserLst.Count - 1)
					{
						db.AddButton(Locale.t("LABEL_OK"), _FriendPointFlow, false, true, 500f);
					}
					else
					{
						db.AddButton(Locale.t("LABEL_OK"), 
						()=>{
								betterResult.OnDestroy();
								getUser++;
								getPreviousRanking--;
								passThroughActionList[getUser]();
				
						}, false, true, 500f);
					}
				}
		
				else{
					
					if(getUser == passThroughUserLst.Count - 1)
					{
						db.AddButton(Locale.t("LABEL_BACK"), _FriendPointFlow, false, true, 500f);
					}
					else
					{
						db.AddButton(Locale.t("LABEL_BACK"), 
						()=>{
								betterResult.OnDestroy();
								getUser++;
								getPreviousRanking--;
								passThroughActionList[getUser]();
			
						}, false, true, 500f);
					}

					db.AddOneShotButton(Locale.t("LABEL_TC_2"), Locale.t("LABEL_TC_2"), () =>
						{
					
						
						var getMsg = PrefabLoader.Load<ShareWithTA>(PrefabLoader.ID.DialogShareTA_Prefab);
						getMsg.transform.parent = this.transform;
						getMsg.transform.localPosition = new Vector3(0,0,-3100);
						
						getMsg.Setup(()=>{
							
							//Change Button Text
							PopUpDialog.ModifyButton(1, true, Locale.t("LABEL_TC_9"));
							
							
							int getInstallState = 0;
							getInstallState = TencentManager.isTCApplicationInstall(Game.runtimeData.userJson.user.loginType);
							// Install state 2 shows an alert whose OK logs the player out; other
							// states share with the stored login key, or store the target uid and
							// log in with a state marker when no login data exists.
							switch(getInstallState)
							{
								//NO INSTALL
								case 2:
									var alertDb = new DialogBuilder();
									alertDb.SetTitle(Locale.t("LABEL_TC_52"));
									
									alertDb.AddButton(
										Locale.t("LABEL_OK"), 
										() => {
											Landing_TouchScreenToStartView.onStandBy = ()=>{};
											
											Game.Logout();
										},false,true, 500f
									);
											
									alertDb.Show(false);
									break;
								//CONTINUE
								case 0:
								case 1:
								default:
									TencentLoginData getData = TencentManager.GetInstance().TC_GetLoginData();
									if(getData != null)
									{
										string token = getData.openKey; 
										
										Watchdog.Log("API CALL TELL TA");
										Game.TencentTellTA(passThroughUser.uid, token, "default");
										
									}
									else
									{
										TencentManager.outsideNum = passThroughUser.uid;
										TencentManager.TC_LoginType tcLoginType = TencentManager.PlatformKeyToLoginType(Game.runtimeData.registrationType);
										TencentManager.GetInstance().TC_Login(tcLoginType, TencentManager.STATE_GAMEPLAY_RESULT_TELLTA);
									}
									
									break;
							}
					
						}, ()=>{
							//fail or cancel case restore the button text
							PopUpDialog.ModifyButton(1, false, Locale.t("LABEL_TC_2"));
						});
					}, true, false);
				}
				db.Show(false);
			};
			
			// Each new action goes to the front, so the list ends with one action per user; only
			// the first is started here, and the rest are reached through the buttons.
			if(passThroughActionList.Count > 0)
			{
				passThroughActionList.Insert(0,getAction);
			}
			else
			{
				passThroughActionList.Add(getAction);
			}
		}
		
		Debug.Log("Current List size is " + passThroughActionList.Count);
		if(passThroughActionList.Count > 0)
		{
			passThroughActionList[0]();
		}
	}

	/// <summary>
	/// Waits half a second and then the card panel's entry duration, then waits for a tap before
	/// revealing cards.
	/// </summary>
	IEnumerator _AutoAction_CardPanel_WalkIn(){
		yield return new WaitForSeconds(.5f);
		yield return new WaitForSeconds(lootPanel_CO.OnEnter(0, 0, 0, 0, null));
		AddAction(new StepAction(true, _AutoStep_CardPanel_CardsChange) );
	}

	IEnumerator _AutoStep_CardPanel_CardsChange(){
		yield return null;
		// Reveals masked cards, highlighting new monsters. Sharing is offered at most once, since
		// shouldShare is cleared, and only when the floor-complete share is not banned; otherwise
		// a tap leaves.
		lootPanel_CO.ShowMaskedCard(() => {
			if(Game.runtimeData.shouldShare 
				&& Game.runtimeData.appleBanned.IsBanned( Game.RuntimeData.AplleBannedType.FloorCompleteShare) == false){
				Game.runtimeData.shouldShare = false;
				AddAction(new StepAction(true, _ShowShareGameResultDialog) );
			}
			else{
				AddAction(new StepAction(true, _Leave) );
			}	
        }, _newMonstersId);
	}

	/// <summary>
	/// Waits for the header and the result panel's entry durations. Unlimited stages skip the gold
	/// and experience count-up and go to the stage-clear step.
	/// </summary>
	IEnumerator _AutoAction_ResultPanel_WalkIn(){
		yield return new WaitForSeconds(MenuLayer.WalkInHeader());
		yield return new WaitForSeconds(resultPanel_CO.OnEnter(0, 0, 0, 0, null));

		if(_storedStatus.stage.type == Stage.Type.UNLIMITED){
			AddAction(new StepAction(false, _AutoAction_StageClear) );
		}
		else {
			TutorialController.Step step = TutorialController.currentStep;

			AddAction(new StepAction(false, _AutoAction_ResultPanel_GoldGain, _SkipAction_ResultPanel_GoldGain) );
		}
	}

	/// <summary>
	/// Counts gold up with coin sounds. For example, a coinGain of 250 at progress 0.5 shows 125,
	/// truncated to int, and the header adds that to the pre-battle coins. When the count-up ends,
	/// the experience step is queued.
	/// </summary>
	IEnumerator _AutoAction_ResultPanel_GoldGain(){
		yield return new WaitForSeconds(.5f);
		_ValueChange(0, 1, true, (newVal)=>{

			float valueAdded = Game.runtimeData.userVipInformation.vipDetail.vipBonusCoin * newVal;
			float goldGain = _floorClearData.data.coinGain * newVal;
			float goldGainQQVip = _floorClearData.data.qqVipCoinGain * newVal;
			bool isQQVip = _floorClearData.data.isQQVip;
			resultPanel_CO.SetGoldGain((int)goldGain, (int)goldGainQQVip, isQQVip, (int)valueAdded);

			MenuLayer.GetHeader().SetGold(_storedStatus.user.coin + (int)goldGain);
		}, () => {
			AddAction(new StepAction(false, _AutoAction_ResultPanel_ExpGain, _SkipAction_ResultPanel_ExpGain) );
		}, TOS.SfxId.COINS_CHANGE);
		yield return null;
	}

	/// <summary>
	/// Stops the tween, plays one coin sound, writes the final totals, and queues the experience
	/// step after 0.2 s.
	/// </summary>
	IEnumerator _SkipAction_ResultPanel_GoldGain(){
		iTween.Stop(gameObject);
		_PlayDataChangeAduio(TOS.SfxId.COINS_CHANGE);
		resultPanel_CO.SetGoldGain(_floorClearData.data.coinGain, _floorClearData.data.qqVipCoinGain, _floorClearData.data.isQQVip, Game.runtimeData.userVipInformation.vipDetail.vipBonusCoin);
		MenuLayer.GetHeader().SetGold(_storedStatus.user.coin + _floorClearData.data.coinGain);
		yield return new WaitForSeconds(.2f);

		AddAction(new StepAction(false, _AutoAction_ResultPanel_ExpGain, _SkipAction_ResultPanel_ExpGain) );
	}

	/// <summary>
	/// Caps one pass at the current level's remaining experience. For example, 80 of 100 with 50
	/// gained gives a pass of 20 and leaves 30 in data.expGain for the next pass after the level-up
	/// animation. Without a level-up, the chain moves to stage clear.
	/// </summary>
	IEnumerator _AutoAction_ResultPanel_ExpGain(){
		yield return new WaitForSeconds(.5f);
		bool levelUp = false;

		int expGain = _floorClearData.data.expGain;
		int expTo = _storedStatus.user.currentLevelExp + expGain;
		if(expTo >= _storedStatus.user.currentLevelMaxExp){
			levelUp = true;
			expGain = _storedStatus.user.currentLevelMaxExp - _storedStatus.user.currentLevelExp;
			_floorClearData.data.expGain -= expGain;
		}

		_ValueChange(0, 1, true, (newVal)=>{
			resultPanel_CO.SetExpGain(totalExpGain + (int)(newVal*expGain), (int)(newVal * Game.runtimeData.userVipInformation.vipDetail.vipBonusExp));
			resultPanel_CO.SetExp(_storedStatus.user.currentLevelExp + (int)(newVal*expGain), _storedStatus.user.currentLevelMaxExp);
		}, () => {
			totalExpGain += expGain;
			if(levelUp){
				_storedStatus.user.level++;
				// The pass amount is added to the accumulated level experience along with the
				// level increase.
				_storedStatus.user.accumulativeLevelExp = _storedStatus.user.accumulativeLevelExp+expGain;
				resultPanel_CO.expGain = 0;

				AddAction(new StepAction(false, _AutoAction_CheckTutorialLevelUp) );
			}
			else{
				AddAction(new StepAction(false, _AutoAction_StageClear) );
			}
		}, TOS.SfxId.DATA_CHANGE);
		yield return null;
	}

	IEnumerator _SkipAction_ResultPanel_ExpGain(){
		yield return null;
	}

	public IEnumerator _AutoAction_CheckTutorialLevelUp(){
		yield return null;

		TutorialController.Step step = TutorialController.currentStep;

		AddAction(new StepAction(false, _AutoAction_LevelUp) );
	}

	/// <summary>
	/// Shows the level-up animation and a message. The stat lines are built only when the displayed
	/// level equals the user's current level, comparing current stamina, team cost and team room
	/// against the pre-battle snapshot. Afterwards it runs another experience pass.
	/// </summary>
	IEnumerator _AutoAction_LevelUp(){
		var levelupAnimation = (Instantiate(levelUpAnimation_Prefab) as GameObject).GetComponent<LevelupAnimation>();
		levelupAnimation.transform.parent = this.transform;
		levelupAnimation.transform.localPosition = new Vector3(0, 0, -250);
		yield return null;
		AudioController.sfx.Play(TOS.SfxId.LEVEL_UP);
		yield return null;

		int level = _storedStatus.user.level;

		int teamCost = Game.runtimeData.user.teamSize;
		int teamCostAdded = Game.runtimeData.user.teamSize - _storedStatus.user.teamSize;

		int stamina = Game.runtimeData.user.maxStamina;
		int staminaAdded = Game.runtimeData.user.maxStamina - _storedStatus.user.maxStamina;

		string title = Locale.t("LABEL_110", new object[]{"@num", level});
		string message = "";
		if(level == Game.runtimeData.user.level){
			if(staminaAdded > 0){
				message += Locale.t("LABEL_104", new object[]{"@num", stamina}) + "\n";
			}
			else{
				message += Locale.t("LABEL_105") + "\n";
			}

			if(teamCostAdded > 0){
				message += Locale.t("MENU_36", new object[]{"@num", teamCost}) + "\n";
			}
			if(Game.runtimeData.user.teamRoom > _storedStatus.user.teamRoom){
				message += Locale.t("LABEL_106", new object[]{"@num", Game.runtimeData.user.teamRoom});
			}
		}

		resultPanel_CO.SetLevel(_storedStatus.user.level, 0);
		resultPanel_CO.SetExp(_storedStatus.user.currentLevelExp,_storedStatus.user.currentLevelMaxExp);

		levelupAnimation.PlayStep1(()=>{AddAction(new StepAction(false, _AutoAction_ResultPanel_ExpGain, _SkipAction_ResultPanel_ExpGain) );}, title, message);
	}

	/// <summary>
	/// Plays the stage-clear animation when the stage was first cleared, then updates the header
	/// diamonds; either way it continues to the record step.
	/// </summary>
	IEnumerator _AutoAction_StageClear(){
		yield return null;
		if(_floorClearData.data.stageClear){
			var stageClearAnimation = (Instantiate(stageClearAnimation_Prefab) as GameObject).GetComponent<StageClearAnimation>();
			stageClearAnimation.transform.parent = this.transform;
			stageClearAnimation.transform.localPosition = new Vector3(0, 0, -250);
			yield return null;

			stageClearAnimation.PlayStep1(()=>{
				MenuLayer.GetHeader().SetDiamond(Game.runtimeData.user.diamond);
				AddAction(new StepAction(false, _AutoAction_BreakRecord) );
			}, Locale.t("LABEL_107", new object[]{"@Stage", _storedStatus.stage.name}), Locale.plural(_floorClearData.data.diamonds, "LABEL_108"));
		}
		else{
			AddAction(new StepAction(false, _AutoAction_BreakRecord) );
		}
	}

	/// <summary>
	/// Shows one skill level-up per call and removes that card. The animation's arguments are read
	/// before the removal, and each completion re-queues this step until the list is empty, then
	/// the panel moves up.
	/// </summary>
	IEnumerator _AutoAction_SkillLvUp(){
		yield return null;
		if(Game.runtimeData.levelUpCards.Count > 0){
			var skillLvUpAnimation = (Instantiate(skillLvUpPrefab) as GameObject).GetComponent<SkillLvUpAnimation>();
			skillLvUpAnimation.transform.parent = this.transform;
			skillLvUpAnimation.transform.localPosition = new Vector3(0, 0, -250);
			yield return null;
			AudioController.sfx.Play(TOS.SfxId.MONSTER_SKILL_LEVEL_UP);
			yield return null;
			skillLvUpAnimation.PlayStep1(()=>{
				AddAction(new StepAction(false, _AutoAction_SkillLvUp) );
			}, Game.runtimeData.levelUpCards[0], 
			Locale.t("LABEL_118", new object[]{"@MonsterName", Game.runtimeData.levelUpCards[0].name, "@SkillName", Game.runtimeData.levelUpCards[0].normalSkill.name, "@num1", Game.runtimeData.levelUpCards[0].skillLevel}),
			Locale.t("LABEL_119", new object[]{"@num2",  Game.runtimeData.levelUpCards[0].normalSkill.cooldown}));
			Game.runtimeData.levelUpCards.RemoveAt(0);
		}
		else{
			AddAction(new StepAction(false, _AutoAction_ResultPanel_MoveUp) );
		}
	}

	/// <summary>
	/// Plays the record animation when a record was broken, then continues to skill level-ups.
	/// </summary>
	IEnumerator _AutoAction_BreakRecord(){
		yield return null;
		if(_floorClearData.data.breakRecord){
			var breakRecordAnimation = (Instantiate(breakRecordAnimation_Prefab) as GameObject).GetComponent<BreakRecordAnimation>();
			breakRecordAnimation.transform.parent = this.transform;
			breakRecordAnimation.transform.localPosition = new Vector3(0, 0, -500);
			yield return null;
			AudioController.sfx.Play(TOS.SfxId.STAGE_CLEAR);
			yield return null;
			breakRecordAnimation.PlayStep1(()=>{
				AddAction(new StepAction(false, _AutoAction_SkillLvUp) );
			});
		}
		else{
			AddAction(new StepAction(false, _AutoAction_SkillLvUp) );
		}
	}

	/// <summary>
	/// With loot, shrinks the result panel to 0.95 and moves it to y -140 in 0.2 s, then brings in
	/// the card panel. Without loot, it offers sharing or leaving, waiting for a tap.
	/// </summary>
	IEnumerator _AutoAction_ResultPanel_MoveUp(){
		yield return null;

		if(_lootItems.Count > 0){
			iTween.ScaleTo(resultPanel_CO.gameObject, iTween.Hash("x", .95f, "y", .95f, "islocal", true, "time", .2f));
			iTween.MoveTo(resultPanel_CO.gameObject, iTween.Hash("y", -140f, "islocal", true, "time", .2f, "oncomplete", (System.Action<object>)((newVal)=>{
				AddAction(new StepAction(false, _AutoAction_CardPanel_WalkIn) );
			})));
		}
		else if(Game.runtimeData.shouldShare 
				&& Game.runtimeData.appleBanned.IsBanned( Game.RuntimeData.AplleBannedType.FloorCompleteShare) == false){
			Game.runtimeData.shouldShare = false;
			AddAction(new StepAction(true, _ShowShareGameResultDialog) );
		}
		else{
			AddAction(new StepAction(true, _Leave) );
		}
	}
}

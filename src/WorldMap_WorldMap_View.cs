/*
 * Builds, animates and tears down the world map screen: it picks a day or night background and
 * particles from the local clock, sets up each zone button from the zone database, and adds "new"
 * and "bonus" icons plus optional reward, timed reward and bottle widgets. Touch hover on zone
 * buttons goes through the static ButtonHover and ButtonLeave methods to the single live instance,
 * which swaps the highlight sprite and shows the zone name on the left or right label. The view
 * lifecycle runs ShouldEnterScene (setup), OnEnter (0.2 s fade in), OnEnterDidFinish (rolling
 * message, VIP cutscene, notification) and OnExit (0.2 s fade out). In tutorial mode,
 * SetupTutorial adds masks, dialogs and arrows for the current step.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using OBDEZA;

public class WorldMap_WorldMap_View : View {
	/// <summary>
	/// Zone type under the finger during hover; it is reset to NONE on finger up and on scene entry
	/// so the next hover over any zone counts as a change.
	/// </summary>
	public Zone.Type _currentZoneType;

	public tk2dSprite worldMapBackground_Sprite;
	public tk2dSprite worldMapHighLight_Sprite;

	/// <summary>
	/// Second highlight built once per view from the first "new" zone found; it starts fully
	/// transparent and follows the enter and exit fades.
	/// </summary>
	private tk2dSprite extraHighLight_Sprite = null;

	public Shader texture_Shader;
	public Shader textureAlpha_Shader;

	public GameObject iconNew_Prefab;
	public GameObject iconBonus_Prefab;

	/// <summary>
	/// Icons spawned on each entry; every entry must carry a tk2dSprite because _ChangeTextureAlpha
	/// reads that component from each one.
	/// </summary>
	[NonSerialized] public List<GameObject> bounsAndNew_GOs = new List<GameObject>();

	public WorldMapZoneButton[] dectectionIslands;
	public tk2dSprite specialEvent_Sprite;
	public tk2dSprite special_TCBanner_Sprite;

	public tk2dSprite story_Sprite;

	public GameObject story_HighLight;

	public GameObject dayParticles;
	public GameObject nightParticles;

	public GameObject storyParticle;

	/// <summary>
	/// -1 leaves the highlight where it is, 7 makes Update keep its y on the special event sprite,
	/// 8 keeps it on the story sprite.
	/// </summary>
	private int bindHightLightTextureToSpecialZone = -1;

	public WorldMap_WorldMap_Name wwn_L;

	public WorldMap_WorldMap_Name wwn_R;

	public WorldMap_CurrentProgress wwn_progress;

	private WorldMap_Bduck _bDuck = null;

	private WorldMap_Reward _reward = null;

	private WorldMap_Bottle _bottle = null;

	private WorldMap_FixedTime_Reward _fixedTimeReward = null;

	public WorldMap_FixedTime_Reward GetFixedTimeReward(){
		return _fixedTimeReward;
	}

	private tk2dSpriteCollectionData _background_SpriteData;

	/// <summary>
	/// Subscriptions are paired with OnDisable so global touch callbacks stop while the view is
	/// inactive.
	/// </summary>
	public void OnEnable() {
		iTouch.onGlobalFingerDown += _OnFingerDown;
		iTouch.onGlobalFingerUp += _OnFingerUp;

	}

	public void OnDisable() {
		iTouch.onGlobalFingerDown -= _OnFingerDown;
		iTouch.onGlobalFingerUp -= _OnFingerUp;
	}

	private void _OnFingerDown(Vector2 fingerPos) {
		worldMapHighLight_Sprite.renderer.enabled = false;
	}

	private void _OnFingerUp() {
		// Clearing the hovered type lets ButtonHover treat the next hover as new, even over the
		// same zone.
		_instance._currentZoneType = Zone.Type.NONE;
		worldMapHighLight_Sprite.renderer.enabled = false;
	}

	public override void OnExitDidFinish() {

		// The exit notification is posted before the base class finishes its exit handling.
		MNotificationController.Instance().PostNotification(MNotificationIndex.GameFlow_Exit_WorldMap, this);

		base.OnExitDidFinish();
	}

	public WorldMap_Cloud_Controller cloudController;
	public WorldMap_Line_Controller lineController;
	private bool specialZone;
	private static RollingMessager rm;
	/// <summary>
	/// Set in Awake and used by the static hover methods, which need no reference to the view.
	/// </summary>
	public static WorldMap_WorldMap_View _instance = null;
	private void Awake() {
		_instance = this;
	}

	public override bool ShouldEnterScene() {
		AudioController.bgm.Play(TOS.Common.GetMainThemeBgmId());

		Debug.Log("world map view is tutorial mode " + Game.tutorialMode);

		// Outside the tutorial a full inventory blocks entry: false is returned and the
		// requirement dialog's callback switches back to this view to retry.
		if (!Game.tutorialMode && Game.runtimeData.user.inventory.isFull) {
			new InventoryRequire(delegate {
				ViewController.SwitchView(viewIdentifier);
			});
			return false;
		}

		// Hours 18 to 23 and 0 to 5 count as night, so 05:59 loads the night texture and 06:00 the
		// day texture.
		if (DateTime.Now.Hour >= 18 || DateTime.Now.Hour <= 5) {
			_background_SpriteData = (Resources.Load("WorldMapTexture 03", typeof(GameObject)) as GameObject).GetComponent<tk2dSpriteCollectionData>();
		} else {
			_background_SpriteData = (Resources.Load("WorldMapTexture 01", typeof(GameObject)) as GameObject).GetComponent<tk2dSpriteCollectionData>();
		}
		worldMapBackground_Sprite.SetSprite(_background_SpriteData, 0);

		// Only the particle set that fits the current time survives; the other is destroyed for
		// the life of this view.
		if (DateTime.Now.Hour >= 18 || DateTime.Now.Hour <= 5) {

			if (dayParticles != null)
				Destroy(dayParticles);

		}else{
			if (nightParticles != null)
				Destroy(nightParticles);
		}

		// Starting with no hovered zone and calling the highlight change with no sprite name hides
		// the highlight and dismisses both name labels.
		_currentZoneType = Zone.Type.NONE;
		_ChangeHighLightTexture();

		// Icons from an earlier entry are destroyed at once before new ones are spawned, so
		// re-entering does not stack duplicates.
		foreach (GameObject obj in bounsAndNew_GOs) {
			GameObject.DestroyImmediate(obj);
		}
		bounsAndNew_GOs = new List<GameObject>();

		// Setup line.

		if (lineController != null) {
			lineController.Setup();
		}

		// Setup zone button.
		foreach (var zoneButton in dectectionIslands) {
			// Each button's identifier, cast to int, indexes the zone database directly.
			var zone = Game.database.zones[(int)zoneButton.identifier];

			zoneButton.zone = zone;
			// Every button starts with its collider off and its cloud hidden; the checks below
			// turn them back on as needed.
			_ResetZone(zone, zoneButton);

			if (zoneButton.zone.isAvailable) {
				zoneButton.collider.enabled = true;
				// Old finger-up handlers are cleared first so repeated entries do not attach a
				// second handler to the same button.
				zoneButton.CleanFingerUp();
				zoneButton.onFingerUp += (Vector2 vector2) => {
					// The lambda captures the zone variable declared inside this iteration, so
					// each button reports its own zone.
					OnDectectionUp(zone);
				};
			} else if (zoneButton.cloud_Sprite != null) {
				zoneButton.cloud_Sprite.renderer.enabled = true;
			}

			// Special and story zones get no "new" icon even when flagged as new.
			if (zone.type != Zone.Type.SPECIAL && zone.type != Zone.Type.STORY && zone.isNew) {
				GameObject newIconObj = (GameObject)GameObject.Instantiate(iconNew_Prefab);
				newIconObj.transform.parent = this.transform;
				// The "new" icon sits at z 380, while bonus icons below use z 370.
				newIconObj.transform.localPosition = new Vector3(zoneButton.iconNew_Vector.x, zoneButton.iconNew_Vector.y, 380f);
				bounsAndNew_GOs.Add(newIconObj);

				if (lineController != null) {
					// The line controller only gets a zone-specific setup when more than two zones
					// are available.
					if (Game.runtimeData.availableZones.Count > 2)
						lineController.Setup(zone.type);
				}

				var highlightSpriteName = zoneButton.highLightSpriteName;
				if (worldMapHighLight_Sprite != null) {
					// Only the first new zone found creates the extra highlight; later new zones
					// leave it unchanged.
					if (extraHighLight_Sprite == null) {
						extraHighLight_Sprite = (GameObject.Instantiate(worldMapHighLight_Sprite.gameObject, Vector3.zero, Quaternion.identity) as GameObject).GetComponent<tk2dSprite>();

						extraHighLight_Sprite.gameObject.transform.parent = this.gameObject.transform;
						extraHighLight_Sprite.gameObject.transform.localPosition = new Vector3(0, 0, worldMapHighLight_Sprite.transform.localPosition.z);

						// Zero alpha hides it until the OnEnter fade raises its alpha.
						extraHighLight_Sprite.color = new Color(1, 1, 1, 0);
						extraHighLight_Sprite.renderer.enabled = true;
						extraHighLight_Sprite.spriteId = worldMapHighLight_Sprite.GetSpriteIdByName(highlightSpriteName);
					}
				}
			}

			if (zone.isBonusAvailable && zone.isAvailable) {
				GameObject bonusIconObj = (GameObject)GameObject.Instantiate(iconBonus_Prefab);
				bonusIconObj.transform.parent = this.transform;
				bonusIconObj.transform.localPosition = new Vector3(zoneButton.iconBonus_Vector.x, zoneButton.iconBonus_Vector.y, 370f);

				bounsAndNew_GOs.Add(bonusIconObj);

				// A special zone's bonus icon is moved under the special event sprite, so its
				// local position is now relative to that sprite.
				if (zone.type == Zone.Type.SPECIAL) {
					bonusIconObj.transform.parent = specialEvent_Sprite.gameObject.transform;
				}
			}

			// Normal zones always get a live collider, even when unavailable, though
			// OnDectectionUp ignores taps on them.
			if (zone.type == Zone.Type.NORMAL) {
				zoneButton.collider.enabled = true;
			}

			if (zone.type == Zone.Type.SPECIAL) {
				if (zone.isAvailable)
					specialEvent_Sprite.renderer.enabled = true;
				else {
					// An unavailable special zone also disables both particle objects, whichever
					// one is still alive.
					specialEvent_Sprite.renderer.enabled = false;
					if (dayParticles != null)
						dayParticles.SetActive(false);

					if (nightParticles != null)
						nightParticles.SetActive(false);
				}

				// The banner mirrors the special event sprite's visibility.
				special_TCBanner_Sprite.renderer.enabled = specialEvent_Sprite.renderer.enabled;
			}

			if (zone.type == Zone.Type.STORY) {
				story_Sprite.renderer.enabled = zone.isAvailable ? true : false;
				storyParticle.SetActive(zone.isAvailable ? true : false);
			}
		}

		// An invalid user name opens a dialog whose callback opens the change-name view with the
		// keyboard set to pop up.
		if (!Game.runtimeData.isUserNameValid) {
			PresetDialog.Create.UserNameInvalid(() => {
				Preferences_ChangeName_View.autoPopUpKeyboard = true;
				ViewController.SwitchView(ViewIndex.PREFERENCES_CHANGE_NAME);
			});
		}

		if (cloudController != null) {
			cloudController.Setup();
		}

		_bDuck = null;

		// Reward widgets load outside the tutorial, or during the tutorial only at the
		// PHASE5_SELECT_BOX step.
		if (!Game.tutorialMode || TutorialController.currentStep == TutorialController.Step.PHASE5_SELECT_BOX) {

			_reward = ResourcesManager.PrefabLoader.Load<WorldMap_Reward>(ResourcesManager.PrefabLoader.ID.WorldMapReward_Prefab, transform);
			_reward.Setup();
			_reward.onTap = () => {
				AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
				// The flag tells the quest menu that it was reached from the gift box.
				Game.runtimeData.enterFromGiftBox = true;
				ViewController.SwitchView(ViewIndex.QUEST_MENU);
			};

			_fixedTimeReward = ResourcesManager.PrefabLoader.Load<WorldMap_FixedTime_Reward>(ResourcesManager.PrefabLoader.ID.WorldMapFixedTimeReward_Prefab, transform);
			_fixedTimeReward.Setup();
			_fixedTimeReward.onTap = () => {
				_fixedTimeReward.ClaimReward();
			};
			// The timed reward starts hidden; nothing here shows it again, though OnExit still
			// fades it out.
			_fixedTimeReward.SetActive(false);

			// The bottle appears while it has been tapped fewer than 5 times in total; each tap
			// adds one, so after the fifth tap it is no longer loaded on later entries.
			if (Game.runtimeData.bottleClickedCount < 5 && Core.Config.showBottle) {
				_bottle = ResourcesManager.PrefabLoader.Load<WorldMap_Bottle>(ResourcesManager.PrefabLoader.ID.WorldMapBottle_Prefab, transform);
				_bottle.Setup();
				_bottle.onTap = () => {
					AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
					Game.runtimeData.bottleClickedCount++;

					string param = string.Empty;
					Dictionary<string, object> dictionary = new Dictionary<string, object>();

					TencentLoginData data = TencentManager.GetInstance().TC_GetLoginData();
					// Without login data the dictionary stays empty and the page is opened with
					// whatever query BuildQuery returns for no entries.
					if (data != null) {

						dictionary.Add ("from", "6");

						dictionary.Add ("appid", TencentManager.TC_GetAppID ());
						dictionary.Add ("openid", data.openId);

						// The account type is chosen from the registration type, with guest mode
						// given the same value as "qq".
						if (Game.runtimeData.registrationType == "qq" || Game.runtimeData.IsGuestMode()) {
							dictionary.Add ("acctype", "qq");
						} else {
							dictionary.Add ("acctype", "wx");
						}

						dictionary.Add ("access_token", data.openKey);
					}

					param = URLBuilder.BuildQuery (dictionary, true);
					Debug.Log ("....subMenu[0].url: " + Core.Config.preferenceMenuUrls[0].subMenu[0].url);

					// The query is appended to the URL of the first submenu of the first
					// preference menu entry.
					Application.OpenURL(Core.Config.preferenceMenuUrls[0].subMenu[0].url + param);
				};
			}
		} else if (!Game.tutorialMode || TutorialController.currentStep == TutorialController.Step.PHASE4_1_CHOOSE_HELPER) {
			// Reached only in tutorial mode at step PHASE4_1_CHOOSE_HELPER, since outside the
			// tutorial the branch above always runs.
			Owl.Create();
			Common.CreateGameMenuMask(new Rect(121, 855, 90, 90));

			var dbr = new DialogBuilder();
			dbr.SetTitle(Locale.t("TUTORIAL_46"));
			dbr.AddButton(Locale.t("LABEL_OK"), delegate {

				Owl.instance.Kill();
				Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(165, -840, -200), Arrow.direction.DOWN);
				Arrow.instance.PlayAnimation();
			});
			dbr.Show(parsed : true);

		}

		if (Game.tutorialMode) {
			SetupTutorial();
		}

		// After the announcement closes, the tutorial moves on and the world map view is entered
		// again.
		if (TutorialController.isShownAnnouncement) {
			Debug.Log("Should Enter Scene");
			Core.ShowAnnouncemnetAndMessage(() => {
				TutorialController.Continue();
				ViewController.SwitchView(ViewIndex.WORLDMAP_WORLD_MAP);
			});
		}
			
		return base.ShouldEnterScene();
	}

	/// <summary>
	/// Takes a zone but reads only the button: the collider is disabled and any cloud is hidden.
	/// </summary>
	private void _ResetZone(Zone zone, WorldMapZoneButton worldMapZoneButton) {
		worldMapZoneButton.collider.enabled = false;
		if (worldMapZoneButton.cloud_Sprite != null) {
			worldMapZoneButton.cloud_Sprite.renderer.enabled = false;
		}
	}

	private void OnDectectionUp(Zone zone) {
		// Taps on normal zones do nothing; any other type sets the current zone, and story zones
		// open the story list while the rest open the stage view.
		if (zone.type != Zone.Type.NORMAL) {
			
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);
			Game.SetCurrentZone(zone.zoneId);

			if (zone.type == Zone.Type.STORY) {
				ViewController.SwitchView(ViewIndex.WORLDMAP_STORYLIST);
			} else {
				ViewController.SwitchView(ViewIndex.WORLDMAP_STAGE);
			}

		}
	}

	private void _ChangeHighLightTexture(string spriteName = null, string zoneName = null, Zone.Type type = Zone.Type.NONE) {
		if(worldMapHighLight_Sprite == null) {
			return;
		}

		// A null or empty sprite name means "no zone": the highlight hides and both name labels
		// are dismissed.
		if (spriteName == null || spriteName == string.Empty) {
			worldMapHighLight_Sprite.renderer.enabled = false;

			if(wwn_R != null)
				wwn_R.Dismiss(null);
			if(wwn_L != null)
				wwn_L.Dismiss(null);

			return;
		}

		// The special and story highlights are bound so Update follows their sprites' y; any other
		// highlight is moved back to the origin, unrotated and unbound.
		if (spriteName == "WorldMapBackground_SpecialHighLight") {
			bindHightLightTextureToSpecialZone = 7;
		} else if (spriteName == "Story_ButtonHighLight") {
			bindHightLightTextureToSpecialZone = 8;
		} else {
		
			// Reset.
			worldMapHighLight_Sprite.transform.parent = this.gameObject.transform;
			worldMapHighLight_Sprite.transform.localPosition = new Vector3(0, 0f, worldMapHighLight_Sprite.transform.localPosition.z);
			worldMapHighLight_Sprite.transform.localEulerAngles = new Vector3(0, 0, 0);

			bindHightLightTextureToSpecialZone = -1;
		}

		worldMapHighLight_Sprite.renderer.enabled = true;
		worldMapHighLight_Sprite.spriteId = worldMapHighLight_Sprite.GetSpriteIdByName(spriteName);

		bool isRight = true;
		// Story zones show their name on the left label and every other type on the right; if the
		// right label is missing, the left one is used.
		switch (type) {
		case Zone.Type.STORY:
			isRight = false;
			break;
		}

		if (isRight && wwn_R != null) {
			wwn_R.ShowName(zoneName);
		} else if(wwn_L != null) {
			wwn_L.ShowName(zoneName);
		}
	}

	public void Update() {
		// Re-applied every frame because the bound sprite may move; x stays at 0 and z keeps its
		// current value.
		if(bindHightLightTextureToSpecialZone == 7) {
			worldMapHighLight_Sprite.transform.localPosition = new Vector3(0, specialEvent_Sprite.transform.localPosition.y, worldMapHighLight_Sprite.transform.localPosition.z);
		}

		if (bindHightLightTextureToSpecialZone == 8) {
			worldMapHighLight_Sprite.transform.localPosition = new Vector3(0, story_Sprite.transform.localPosition.y, worldMapHighLight_Sprite.transform.localPosition.z);
		}
	}

	public static void ButtonHover(WorldMapZoneButton worldMapZoneButton) {
		if (_instance == null) {
			return;
		}

		// Nothing happens when the hovered zone has the same type as the last one, so the sound
		// and texture swap run once per change; an unavailable zone clears the highlight.
		if (worldMapZoneButton != null && worldMapZoneButton.zone.type != _instance._currentZoneType) {
			_instance._currentZoneType = worldMapZoneButton.zone.type;
			if (worldMapZoneButton.zone.isAvailable) {
				AudioController.sfx.Play(TOS.SfxId.WORLDMAP_ZONECHANGE);
				// The button's identifier is passed as the zone type, which decides which name
				// label is used.
				_instance._ChangeHighLightTexture(worldMapZoneButton.highLightSpriteName, worldMapZoneButton.zone.name, worldMapZoneButton.identifier);
			} else {
				_instance._ChangeHighLightTexture();
			}
		}
	}

	public static void ButtonLeave() {
		_instance._ChangeHighLightTexture();
	}

	public override float OnEnter() {
		// The progress label is shown outside the tutorial and hidden during it.
		if(!TutorialController.isTutorialMode) {
			wwn_progress.gameObject.SetActive(true);
			wwn_progress.SetCurrentProgressName();
		} else {
			wwn_progress.gameObject.SetActive(false);
		}

		foreach(var go in bounsAndNew_GOs) {
			// Icon tweens pause until the fade reaches 1, and any running tween on the view is
			// stopped so an unfinished exit fade cannot fight this one.
			iTween.Pause(go);
		}
		iTween.Stop(gameObject);

		if (_bDuck != null) {
			_bDuck.FadeIn(0.2f);
		}

		if (_reward != null) {
			_reward.FadeIn(0.2f);
		}

		if (_bottle != null) {
			_bottle.FadeIn(0.2f);
		}

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 0.0f,
			"to", 1.0f,
			"time", 0.2f,
			"onupdate", (Action<object>)((newVal) => {
				float val = (float)newVal;
				// While alpha is below 1 the background uses the alpha shader; at exactly 1 it
				// returns to the plain texture shader and the fade-end work runs.
				if (val < 1) {
					worldMapBackground_Sprite.renderer.material.shader = textureAlpha_Shader;
				} else {
					foreach(var go in bounsAndNew_GOs) {
						iTween.Resume(go);
					}
					// A shown announcement keeps the menu background on for one entry and clears
					// its flag; otherwise the background is disabled.
					if(!TutorialController.isShownAnnouncement) {
						MenuLayer.DisableMenuBackground();
					}
                    else { 
						TutorialController.isShownAnnouncement = false;
                    }
					worldMapBackground_Sprite.renderer.material.shader = texture_Shader;
				}

				specialEvent_Sprite.color = new Color(1, 1, 1, val);
				special_TCBanner_Sprite.color = new Color(1, 1, 1, val);
				story_Sprite.color = new Color(1, 1, 1, val);

				// Called without a null check here, unlike in ShouldEnterScene and
				// OnEnterDidFinish, so a cloud controller is needed whenever this view is entered.
				cloudController.FadeTo(val);
				_ChangeTextureAlpha(val);

				if (lineController != null) {
					lineController.FadeTo(val);
				}

				if (extraHighLight_Sprite != null) {
					extraHighLight_Sprite.color = new Color(1, 1, 1, val);
				}
			}),
			"oncomplete", (Action<object>)((newVal) => {
				
			})
		));

		return base.OnEnter();
	}

	private void _ChangeTextureAlpha(float a) {
		// One white color with the given alpha is applied to every cloud, every icon and the
		// background; for example a = 0.5 makes them all half transparent.
		Color c = new Color(1.0f, 1.0f, 1.0f, a);

		foreach(var zoneButton in dectectionIslands) {
			if (zoneButton.cloud_Sprite != null) {
				zoneButton.cloud_Sprite.color = c;
			}
		}

		foreach(var go in bounsAndNew_GOs) {
			tk2dSprite bgSprite = go.GetComponent<tk2dSprite>();
			bgSprite.color = c;
		}

		worldMapBackground_Sprite.color = c;
	}

	void OnDestroy() {
		// Tutorial masks and the arrow are removed when the view is destroyed.
		KillTutorialComponent();
	}

	// For tutorial
	public void KillTutorialComponent() {
		MenuLayer.KillTutorMask();
		if (Arrow.instance != null) {
			Arrow.instance.Kill();
		}
	}

	public override void SetupTutorial() {
		Debug.Log("Current step is " + TutorialController.currentStep);
		// Most steps show an owl dialog and call Continue right after showing it, so the step
		// advances before the player presses OK; PHASE1_SELECT_TOWER continues later from
		// firstStep, and PHASE3_EVOLVE does not advance here.
		switch(TutorialController.currentStep) {
			case TutorialController.Step.PHASE1_SELECT_TOWER:
				Game.NetworkCompleted();

				// The mask rectangle starts at x -100 with zero size; the coroutine repeats this
				// call and then replaces the mask after a short wait.
				Common.CreateGameMenuMask(new Rect(-100, 0, 0, 0), true);

				StartCoroutine(firstStep());

			break;
			case TutorialController.Step.PHASE2_STORY:
                Debug.Log("PHASE2_STORY Start!");

				Common.CreateGameMenuMask(new Rect(-100, 0, 0, 0), false);

				Owl.Create();
				var dbr = new DialogBuilder();
				dbr.SetMessage(Locale.t("TUTORIAL_TC_7"));
				dbr.AddButton(Locale.t("LABEL_NEXT"), delegate {

					Owl.instance.Kill();
					MenuLayer.KillTutorMask();
					// On Next the view switches through a walk-out animation into name input.
					ViewController.SwitchView(() => {
						MenuLayer.WalkOutUI( delegate {
							ViewController.SwitchView(ViewIndex.REGISTER_NAMEINPUT);
						});	
					});
				});
				dbr.Show(type: DialogType.STORY);

				TutorialController.Continue();
				break;
			case TutorialController.Step.PHASE2_SELECT_TOWER:
				Common.CreateGameMenuMask(new Rect(185, 150, 265, 475));

				Owl.Create();
				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_63"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {
					Owl.instance.Kill();
					// The arrow's offset is added to the dialog layer position and the arrow is
					// played at once.
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(320, -650, -200), Arrow.direction.UP, 0, true);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed : true);
		
				TutorialController.Continue();
				break;
			case TutorialController.Step.PHASE3_SELECT_INVENTORY:
				Owl.Create();
				Common.CreateGameMenuMask(new Rect(121, 855, 90, 90));

				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_46"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {

					Owl.instance.Kill();
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(165, -840, -200), Arrow.direction.DOWN);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed : true);
 
				TutorialController.Continue();
				break;
			case TutorialController.Step.PHASE3_EVOLVE:
				Common.CreateGameMenuMask(new Rect(121, 855, 90, 90));
				Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(165, -840, -200), Arrow.direction.DOWN);
				Arrow.instance.PlayAnimation();
			break;
			case TutorialController.Step.PHASE4_SELECT_SHOP:
				Owl.Create();
				Common.CreateGameMenuMask(new Rect(432, 855, 90, 90));

				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_58"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {

					Owl.instance.Kill();
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(475, -840, -200), Arrow.direction.DOWN);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed : true);

				TutorialController.Continue();
			break;
			case TutorialController.Step.PHASE5_SELECT_BOX:


				Owl.Create();

				// Any arrow left from the previous step is removed before the new dialog appears.
				if (Arrow.instance != null) {
					Arrow.instance.Kill();
				}

				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_TC_8"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {

					Owl.instance.Kill();
					// The mask and arrow are created only when OK is pressed, not when the dialog
					// opens.
					Common.CreateGameMenuMask(new Rect(78.5f, 485, 60, 60));
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(108.5f, - 545, -200), Arrow.direction.UP);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed : true);
				TutorialController.Continue();
				break;
			case TutorialController.Step.PHASE6_SELECT_TOWER:
				// The old mask and arrow are cleared before new ones are made.
				MenuLayer.KillTutorMask();
				if (Arrow.instance != null) {
					Arrow.instance.Kill();
				}

				Owl.Create();
				Common.CreateGameMenuMask(new Rect(185, 150, 265, 475));

				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_TC_9"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {

					Owl.instance.Kill();
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(320, -650, -200), Arrow.direction.UP);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed : true);
				TutorialController.Continue();
			break;
			case TutorialController.Step.PHASE4_1_SELECT_HELPER:
				Owl.Create();

				dbr = new DialogBuilder();
				dbr.SetTitle(Locale.t("TUTORIAL_TC_29"));
				dbr.AddButton(Locale.t("LABEL_OK"), delegate {

					Owl.instance.Kill();
					Common.CreateGameMenuMask(new Rect(9f, 855, 90, 90));
					Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(55, -840, -200), Arrow.direction.DOWN);
					Arrow.instance.PlayAnimation();
				});
				dbr.Show(parsed: true);

				TutorialController.Continue();
				break;
		}
	}

	IEnumerator firstStep() {
		Common.CreateGameMenuMask(new Rect(-100, 0, 0, 0), true);

		// Touch is enabled and the tower mask replaces the first mask only after the 0.1 s wait.
		yield return new WaitForSeconds(0.1f);

		iTouch.enable = true;
		Common.CreateGameMenuMask(new Rect(185, 150, 265, 475));
		Arrow.instance = Arrow.Create(MenuLayer.dialogLayer_T.position + new Vector3(320, -650, -200), Arrow.direction.UP, 0, true);
		Arrow.instance.PlayAnimation();

		// Island 5 loses its normal events and gets a handler that starts the scripted first
		// battle.
		dectectionIslands[5].CleanEvents ();
		dectectionIslands[5].onFingerUp += (Vector2 vector2) => {
			AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);

		TutorialController.Continue();

		// Zone, stage, floor, helpers and team come from local text files; records are split on
		// '|', and on newlines or ",\n" for lists with empty entries dropped, and the first helper
		// becomes the selected one.
		Game.runtimeData.currentZone = new Zone(6);
		Game.runtimeData.currentStage = new Stage(Game.LoadTextFromFile("stage").Split('|'));
		Game.runtimeData.currentFloor = new Floor(Game.LoadTextFromFile("floor").Split('|'));
		Game.SetHelperList(Game.LoadTextFromFile("helperList").Split(new string[] { "\n", ",\n" }, System.StringSplitOptions.RemoveEmptyEntries));
		Game.SetOverrideTeam(Game.LoadTextFromFile("team_1").Split(new string[] { "\n", ",\n" }, System.StringSplitOptions.RemoveEmptyEntries).Select(x => new Card(x.Split('|'))).ToArray());
		Game.runtimeData.currentSelectedHelper = Game.runtimeData.helpers[0];

		Game.UserInfoUpdated();
		Game.runtimeData.dataBeforeGamePlay = new Game.RuntimeData.DataBeforeGamePlay();

		// The tutorial advances again inside the switch callback, so one tap moves it on twice
		// before gameplay starts.
		ViewController.SwitchView(() => {
			Game.NetworkWaiting();

			TutorialController.Continue();
			Core.gamePlayDataReady = true;
			Core.GamePlayEnter();
		});
			};
	}

	void ShowStoryDialog(string msg, Action clickAction, bool enableiTouch = false) {
		// Touch is disabled unless the caller passes true, and the single button has an empty
		// label.
		iTouch.enable = enableiTouch;
		var dbr = new DialogBuilder();
		dbr.SetMessage(msg);
		dbr.AddButton("", clickAction);
		dbr.Show(parsed : true);
	}

	public override void BackPressed()
	{
		AudioController.sfx.Play(TOS.SfxId.MENUOPTION_CLICK);

		// Back shows a quit confirmation; only confirming hands the base back handler to the view
		// controller.
		PresetDialog.Create.WorldMap_Quit_App_Confirm(()=>{ViewController.SetBackPress(base.BackPressed);}).Show();
	}

	private void _SwitchRollingMessage()
	{   
		List<MessageObject> messageList = MessageManager.GetInstance().rollingMessageList;
		// A missing or empty message list skips the rolling message entirely.
		if(messageList == null || messageList.Count <= 0)
		{
			return;
		}

		Vector3 rollingSpeed = new Vector3(-80, 0, 0);

		// The messenger is static, so it is built once and reused across entries and instances; it
		// is reparented to the header on every call.
		if(rm == null){
			rm = new RollingMessager(messageList, Screen.width, rollingSpeed, false, -1, MessageManager.GetInstance().playInterval, MessageManager.GetInstance().noticeInterval);
		}


			rm.SetParent(MenuLayer.GetHeader().transform);

		bool _IS_UPPER = true;

		if (_IS_UPPER) {

			// Non-vertical borders use fixed position, anchor and half-alpha background; vertical
			// borders scale everything from the screen size.
			if (MenuLayer.GetBaseCamera().GetComponent<AndroidBorder>().borderType != AndroidBorder.BorderType.Vertical) {
				rm.SetLocalPosition (new Vector3 (520, -115, 1000));
				rm.SetTextLabelAnchor (TextAnchor.UpperLeft);
				rm.SetBackgroundAlpha(0.5f);
			} else {
				
                rm.rmPrefab.transform.parent = MenuLayer.GetBaseCamera().transform;

				float IPAD_HEIGHT     = 0;
				float VIRTUAL_HEIGHT  = 0;
				float IPAD_SCREEN_HEIGHT = Screen.height;
				// Height left above a 2:3 area, halved and divided by 40; for 640x1136, 1136 - 960
				// = 176, VIRTUAL_HEIGHT = 2.2.
				IPAD_HEIGHT     = IPAD_SCREEN_HEIGHT - Screen.width * (3.0f / 2.0f);

				VIRTUAL_HEIGHT  = (IPAD_HEIGHT / 2) / 40f;

				// Scale against a height of 854; for 1136 this is about 1.33, so the font becomes
				// (int)(24 × 1.33) = 31 and the speed about -106 on x.
				float variableFactor = IPAD_SCREEN_HEIGHT / 854f;
                
				int ipadFontSize = 24;
				int defaultFontSize = (int)(ipadFontSize * variableFactor);

				// For 176 this gives 44, so the label sits 44 units below the top edge of the
				// orthographic camera, and animMoveLength becomes 220.
				int anchoVal = (int)IPAD_HEIGHT / 4;

                rm.rmPrefab.rm.contentLabel.fontSize = defaultFontSize;

				Vector3 currentLocalPositionForRoll = rm.rmPrefab.rm.contentLabel.transform.localPosition;
				rm.rmPrefab.rm.contentLabel.transform.localPosition = new Vector3(currentLocalPositionForRoll.x, 0 , currentLocalPositionForRoll.z);

				rm.SetRollingSpeed(rollingSpeed * variableFactor);
				rm.animMoveLength = (int)(100 * VIRTUAL_HEIGHT);

				rm.rmPrefab.bgSprite.transform.localScale = new Vector3(1, 1 * VIRTUAL_HEIGHT, 1);

				rm.SetLocalPosition (new Vector3(200, MenuLayer.GetBaseCamera().camera.orthographicSize - anchoVal, 9));
				rm.SetTextLabelAnchor(TextAnchor.MiddleLeft);
			}

			rm.AnimationInOut (RollingMessager.DISPLAY_STATE.HEADER_IN);

		} else {

			if (MenuLayer.GetBaseCamera().GetComponent<AndroidBorder>().borderType != AndroidBorder.BorderType.Vertical) {
				rm.SetLocalPosition (new Vector3 (520, -830f, 1000));
				rm.SetTextLabelAnchor (TextAnchor.LowerLeft);
				rm.SetBackgroundAlpha(0.5f);
			} else {

				rm.rmPrefab.transform.parent = MenuLayer.GetBaseCamera().transform;

				float IPAD_HEIGHT     = 0;
				float VIRTUAL_HEIGHT  = 0;
				float IPAD_SCREEN_HEIGHT = Screen.height;
				IPAD_HEIGHT     = IPAD_SCREEN_HEIGHT - Screen.width * (3.0f / 2.0f);

				VIRTUAL_HEIGHT  = (IPAD_HEIGHT / 2) / 40f;

				float variableFactor = IPAD_SCREEN_HEIGHT / 854f;

				int ipadFontSize = 24;
				int defaultFontSize = (int)(ipadFontSize * variableFactor);

				int anchoVal = (int)IPAD_HEIGHT / 4;

				rm.rmPrefab.rm.contentLabel.fontSize = defaultFontSize;

				Vector3 currentLocalPositionForRoll = rm.rmPrefab.rm.contentLabel.transform.localPosition;
				rm.rmPrefab.rm.contentLabel.transform.localPosition = new Vector3(currentLocalPositionForRoll.x, 0 , currentLocalPositionForRoll.z);

				rm.SetRollingSpeed(rollingSpeed * variableFactor);
				rm.animMoveLength = (int)(100 * VIRTUAL_HEIGHT);

				rm.rmPrefab.bgSprite.transform.localScale = new Vector3(1, 1 * VIRTUAL_HEIGHT, 1);

				rm.SetLocalPosition (new Vector3(200, -1 * MenuLayer.GetBaseCamera().camera.orthographicSize + anchoVal, 9));
				rm.SetTextLabelAnchor(TextAnchor.MiddleLeft);
			}
			rm.AnimationInOut (RollingMessager.DISPLAY_STATE.FOOTER_IN);
		}
	}

	private void _CheckVipLevelUp() {
		// 當玩家升級到新的VIP層級，進行cutscene動畫。
		if (Game.runtimeData.user != null && Game.runtimeData.user.isVIPUpgraded) {
			// The flag is cleared before the cutscene so it plays once per upgrade.
			Game.runtimeData.user.isVIPUpgraded = false;
			CutsceneAnimationController.CreateVip(Game.runtimeData.userVipInformation.vipDetail.vipLv);
		}
	}

	public override void OnEnterDidFinish() {

		// Clouds start running only after the enter fade ends, followed by the base handling, the
		// message banner, the VIP check, the badge reload and the enter notification.
		if(cloudController != null) {
			cloudController.Run();
		}

		base.OnEnterDidFinish();

		_SwitchRollingMessage();
		_CheckVipLevelUp();

		MenuLayer.GetFooter().ReloadBadge();
	
		MNotificationController.Instance().PostNotification(MNotificationIndex.GameFlow_Enter_WorldMap, this);
	}

	public override float OnExit() {
		if(wwn_progress != null) {
			wwn_progress.OnExit();
		}

		// Icon tweens stop and the menu background returns before the fade out starts.
		foreach(var go in bounsAndNew_GOs) {
			iTween.Stop(go);
		}

		MenuLayer.EnableMenuBackground();
		iTween.Stop(gameObject);
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 1.0f,
			"to", 0.0f,
			"time", 0.2f,
			"onupdate", (Action<object>)((newVal) => {
				float val = (float)newVal;
				// A fade from 1 to 0 uses the alpha shader for every frame below 1; unlike OnEnter
				// it does not fade the clouds or resume icons.
				if (val < 1) {
					worldMapBackground_Sprite.renderer.material.shader = textureAlpha_Shader;
				} else {
					worldMapBackground_Sprite.renderer.material.shader = texture_Shader;
				}

				specialEvent_Sprite.color = new Color(1, 1, 1, val);
				special_TCBanner_Sprite.color = new Color(1, 1, 1, val);
				story_Sprite.color = new Color(1, 1, 1, val);

				_ChangeTextureAlpha(val);

				if (lineController != null) {
					lineController.FadeTo(val);
				}

				if (extraHighLight_Sprite != null) {
					extraHighLight_Sprite.color = new Color(1, 1, 1, val);
				}


			})
		));

		if (_bDuck != null) {
			_bDuck.FadeOut(0.2f);
		}

		if (_reward != null) {
			_reward.FadeOut(0.2f);
		}

		// The timed reward fades out here even though OnEnter never fades it in.
		if (_fixedTimeReward != null) {
			_fixedTimeReward.FadeOut(0.2f);
		}

		if (_bottle != null) {
			_bottle.FadeOut(0.2f);
		}

		if (Arrow.instance != null) {
			Arrow.instance.Kill();
		}

		return base.OnExit();
	}
}

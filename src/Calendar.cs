/*
 * Builds a seven-day reward calendar from server JSON. SevenDaysList turns each reward into a
 * SevenDaysListItem, which works out whether its day is past, today or future by comparing its
 * index with the current-day index. Calendar_Prefab then instantiates one CalendarItem per day
 * into matching container slots. Each CalendarItem draws a monster sprite or a menu icon, the
 * reward amount, dimming for past days and a glow for today. Tapping opens a card popup or the
 * shared ShowDetailDialog, which shows its own enlarged CalendarItem built without a dialog.
 */
using TOS;
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;


    public class CalendarItem : MonoBehaviour {

        public tk2dSprite icon;
        MenuIcon menuIcon;

        public GameObject circularMoveBorber;
        public tk2dTextMesh label_rewardValue;
        public SingleButton_Prefab button;
        public ParticleSystem backgroundGrow_PS;

        public GameObject rentalInfo_GO;
        public tk2dSprite rentalInfo_Sprite;
        public TextContent rentalCardLevel_TC;
        public TextContent rentalCardCounter_TC;
        public tk2dSpriteCollectionData monsterIconSpriteCollection;

        public void Setup(SevenDaysListItem sevenDaysListItem, ShowDetailDialog showDetailDialog = null)
        {
            // The rental overlay (level and use counter) is shown only for rental-helper rewards
            // and hidden for every other type.
            this.rentalInfo_GO.SetActive(sevenDaysListItem.rewardType == Reward.Type.RENTAL_HELPER);
            if (sevenDaysListItem.rewardType == Reward.Type.CARD || sevenDaysListItem.rewardType == Reward.Type.RENTAL_HELPER)
            {
                icon.scale = new Vector3(1.02f, 1.02f, 1);
                // The sprite name is the monster id padded to four digits; for example, id 12
                // selects "0012".
                icon.SetSprite(monsterIconSpriteCollection, string.Format("{0:0000}", sevenDaysListItem.monster.monsterId));
                if (sevenDaysListItem.rewardType == Reward.Type.RENTAL_HELPER)
                {
                    // At max level the blue channel drops to 0.321, tinting the level text yellow;
                    // below max it stays white.
                    this.rentalCardLevel_TC.Text = Common.ColorText("Lv." + sevenDaysListItem.card.levelString, new Color(1f, 1f, sevenDaysListItem.card.level >= sevenDaysListItem.card.maxLevel ? 0.321f : 1f, 1f));
                    this.rentalCardCounter_TC.Text = sevenDaysListItem.monsterExpire + Locale.Get("LABEL_ONE_TIME");
                }
            }
            else
            {
                // Non-card rewards get a generated menu icon placed where the sprite was. The
                // sprite is hidden but stays referenced, so the past-day dimming below still runs
                // on it.
                MenuIcon.IconType iconType = GetMenuIconType(sevenDaysListItem.rewardType, sevenDaysListItem.rewardValue);
                menuIcon = MenuIcon.Create(iconType);

                menuIcon.transform.parent = icon.transform.parent;
                menuIcon.transform.localPosition = Vector3.zero;
                menuIcon.transform.localScale = Vector3.one;
                icon.gameObject.SetActive(false);
            }


            // Items built without a dialog, as in ShowDetailDialog, get no tap handler from here.
            if (showDetailDialog != null)
            {
                this.button.onTap = () =>
                {
                    AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
                    if (sevenDaysListItem.rewardType == Reward.Type.CARD || sevenDaysListItem.rewardType == Reward.Type.RENTAL_HELPER)
                    {
                        CardViewController.PopUp(sevenDaysListItem.card, this.button, () => { });
                        iTouch.enable = true;
                    }
                    else
                    {
                        // The dialog is activated and scaled up to full size over 0.3 s. The
                        // calendar's close button and the dialog's OK button scale it back to
                        // zero.
                        showDetailDialog.gameObject.SetActive(true);
                        showDetailDialog.SetupDetailDialog(sevenDaysListItem);
                        iTween.ScaleTo(showDetailDialog.gameObject, Vector3.one, 0.3f);
                    }
                };
            }

            // Rental rewards never show this label. Otherwise extraValue wins over rewardValue:
            // reward 100 with extra 20 shows "20", and reward 100 with extra 0 shows "100".
            if (sevenDaysListItem.rewardType != Reward.Type.RENTAL_HELPER && (sevenDaysListItem.rewardValue > 0 || sevenDaysListItem.extraValue > 0))
            {
                this.label_rewardValue.gameObject.SetActive(true);
                this.label_rewardValue.text = sevenDaysListItem.extraValue > 0 ? sevenDaysListItem.extraValue.ToString() : sevenDaysListItem.rewardValue.ToString();
                this.label_rewardValue.Commit();
            }
            else if (this.label_rewardValue.gameObject.activeSelf)
            {
                this.label_rewardValue.gameObject.SetActive(false);
            }

            // The moving border marks only the last day of the list.
            this.circularMoveBorber.gameObject.SetActive(sevenDaysListItem.isLastDay);

            // Past days are drawn at 0.4 alpha. The rental sprite takes the icon's RGB rather than
            // its own, and the use counter is redrawn at 0.6 alpha.
            if (sevenDaysListItem.state == SevenDaysListItem.STATE.PAST)
            {
                if (this.icon != null)
                {
                    this.icon.color = new Color(this.icon.color.r, this.icon.color.g, this.icon.color.b, 0.4f);
                    if (sevenDaysListItem.rewardType == Reward.Type.RENTAL_HELPER)
                    {
                        this.rentalInfo_Sprite.color = new Color(this.icon.color.r, this.icon.color.g, this.icon.color.b, 0.4f);
                        this.rentalCardCounter_TC.SetColorText(sevenDaysListItem.monsterExpire + Locale.Get("LABEL_ONE_TIME"), new Color(1f, 1f, 1f, 0.6f));
                    }

                }
                if (this.menuIcon != null)
                {
                    Color originalColor = this.menuIcon.texture_Sprite.color;
                    this.menuIcon.texture_Sprite.color = new Color(originalColor.r, originalColor.g, originalColor.b, 0.4f);
                }

                // The label is dimmed even when it was hidden above.
                this.label_rewardValue.color = new Color(this.label_rewardValue.color.r, this.label_rewardValue.color.g, this.label_rewardValue.color.b, 0.4f);
                this.label_rewardValue.Commit();
            }

            // Particle size is given in world units, so it follows the item's world scale; for
            // example, a lossy x-scale of 1.4 in the detail dialog gives 155 × 1.4 = 217.
            backgroundGrow_PS.startSize = 155 * this.gameObject.transform.lossyScale.x;

            // Only today's item plays the glow; every other day has it deactivated.
            if (sevenDaysListItem.state == SevenDaysListItem.STATE.TODAY)
            {
                this.backgroundGrow_PS.gameObject.SetActive(true);
                this.backgroundGrow_PS.Play();
            }
            else
            {
                this.backgroundGrow_PS.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Scales the icon from a base of 0.105 according to the texture's aspect ratio; a null
        /// texture leaves the icon unchanged.
        /// </summary>
        public void SetIconTexture(Texture2D texture = null, bool keepRatio = false)
        {
            if (texture != null)
            {
                tk2dSpriteCollectionData spriteCollection = null;
                spriteCollection = Common.SetSpriteCollectionData(spriteCollection, texture, this.transform);

                if (texture.width != texture.height)
                {
                    // rate is width over height. For example, 200 by 100 gives rate 2.
                    float rate = (float)texture.width / (float)texture.height;
                    float rate2 = 1.0f;
                    if (keepRatio)
                    {
                        // With keepRatio, a 200 by 100 texture gets (0.0525, 0.0525). A 100 by 200
                        // texture has rate 0.5 and rate2 2, so it gets (0.105, 0.105).
                        rate2 = 1.0f / rate;
                        if (texture.width > texture.height)
                        {
                            icon.scale = new Vector3(0.105f / rate, 0.105f * rate2, 1);
                        }
                        else
                        {
                            icon.scale = new Vector3(0.105f, 0.105f * rate2 * rate, 1);
                        }
                    }
                    else
                    {
                        // Without keepRatio only x shrinks; 200 by 100 gives (0.0525, 0.105).
                        icon.scale = new Vector3(0.105f / rate, 0.105f, 1);
                    }
                }
                else
                {
                    icon.scale = new Vector3(0.105f,0.105f, 1);
                }
                icon.SetSprite(spriteCollection, 0);
            }
        }

        /// <summary>
        /// Maps a reward type and amount to a menu icon; types not listed here return NONE.
        /// </summary>
        MenuIcon.IconType GetMenuIconType(Reward.Type rewardType, int rewardValue)
        {
            switch (rewardType)
            {
                case Reward.Type.CARD:
                    return MenuIcon.IconType.REWARD_CARDS;
                case Reward.Type.COIN:
                    // Coin tiers: up to 5000 is tier 1, up to 20000 is tier 2, and anything above
                    // is tier 3. For example, 8000 coins selects tier 2.
                    if (rewardValue <= 5000)
                        return MenuIcon.IconType.REWARD2_COIN1;
                    if (rewardValue <= 20000)
                        return MenuIcon.IconType.REWARD2_COIN2;
                    return MenuIcon.IconType.REWARD2_COIN3;
                case Reward.Type.DIAMOND:
                    // Diamond tiers: up to 6 is tier 1 and up to 12 is tier 2. Both the 13 check
                    // and the fallback give tier 3, so any amount above 12 selects tier 3.
                    if (rewardValue <= 6)
                        return MenuIcon.IconType.REWARD2_DIAMOND1;
                    if (rewardValue <= 12)
                        return MenuIcon.IconType.REWARD2_DIAMOND2;
                    if (rewardValue <= 13)
                        return MenuIcon.IconType.REWARD2_DIAMOND3;
                    return MenuIcon.IconType.REWARD2_DIAMOND3;
                case Reward.Type.FRIENDPOINT:
                    return MenuIcon.IconType.REWARD2_FRIENDPOINT;
                case Reward.Type.RECOVERY:
                    return MenuIcon.IconType.REWARD_STAMINA;
                case Reward.Type.LUCKYDRAW:
                    return MenuIcon.IconType.REWARD_CARDS;
                case Reward.Type.SPECIFIC_MONSTER:
                    return MenuIcon.IconType.REWARD_CARDS;
                case Reward.Type.FRIEND_SLOT:
                    return MenuIcon.IconType.REWARD_EXTEND_FRIEND_SLOT;
                case Reward.Type.INVENTORY:
                    return MenuIcon.IconType.REWARD_EXTEND_BOX;
            }
            return MenuIcon.IconType.NONE;
        }

    }


    public class Calendar_Prefab : MonoBehaviour {

        public SingleButton_Prefab showDetailDialog_btn;
        public ShowDetailDialog showDetailDialog;
        public GameObject itemTemplate;
        CalendarItem _superiorItem;
        public TextContent title_TC;
        List<GameObject> _rowContainers = new List<GameObject>();

        public GameObject[] itemContainers;
        public TextContent[] dayNameList;
        public Material particle_M;


        public void SetupCalendar(SevenDaysList sevenDaysList)
        {
            // The shared particle material is tinted to half grey while the calendar is open;
            // OnDismiss sets it back to fully transparent black.
            this.particle_M.SetColor("_TintColor", new Color(0.5f, 0.5f, 0.5f, 0.5f));
            this.title_TC.Text = sevenDaysList.title;
            // This button closes the detail dialog: it resets the dialog to full scale, then
            // tweens it to zero over 0.3 s.
            this.showDetailDialog_btn.onTap = () =>
            {
                this.showDetailDialog.transform.localScale = Vector3.one;
                iTween.ScaleTo(this.showDetailDialog.gameObject, Vector3.zero, 0.3f);
            };
            int index = 0;

            // index walks dayNameList and itemContainers in step with the items, so both arrays
            // need at least as many slots as there are items.
            sevenDaysList.sevenDaysListItems.ForEach((SevenDaysListItem sevenDaysListItem) =>
            {
                if (sevenDaysListItem.state == SevenDaysListItem.STATE.TODAY)
                {
                    // Today's day name is drawn in gold; other days use the default text colour.
                    this.dayNameList[index].SetColorText(sevenDaysListItem.dayTitle, new Color(1f, 0.78f, 0f, 1f));
                }
                else
                {
                    this.dayNameList[index].Text = sevenDaysListItem.dayTitle;
                }
                CalendarItem temp = ((GameObject)Instantiate(this.itemTemplate)).GetComponent<CalendarItem>();
                temp.transform.parent = this.itemContainers[index].transform;
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                // Passing the dialog here is what gives each calendar item its tap handler.
                temp.Setup(sevenDaysListItem, this.showDetailDialog);
                index += 1;
            });
        }
        public void OnDismiss()
        {
            // Makes the particle tint fully transparent again, undoing SetupCalendar.
            this.particle_M.SetColor("_TintColor", new Color(0f, 0f, 0f, 0f));

        }
    }

    public class SevenDaysList
    {
        public string title;
        public int currentDayIndex;
        public List<SevenDaysListItem> sevenDaysListItems = new List<SevenDaysListItem>();

        public SevenDaysList(GameJSON.SevenDaysListData json)
        {
            int index = 0;
            this.title = json.data.heading;
            // The server's day is one-based and item indices are zero-based. For example,
            // currentDay 3 gives index 2, so items 0 and 1 are PAST, 2 is TODAY and the rest are
            // FUTURE.
            this.currentDayIndex = json.data.currentDay - 1;
            json.data.rewards.ToList<GameJSON.SevenDaysRewards>().ForEach((GameJSON.SevenDaysRewards serverDayReward) =>
            {
                sevenDaysListItems.Add(new SevenDaysListItem(serverDayReward, index, currentDayIndex));
                index += 1;
            });
            // Last() throws on an empty list, so the JSON must contain at least one reward.
            sevenDaysListItems.Last<SevenDaysListItem>().isLastDay = true;
        }

        public int totalDays
        {
            get { return sevenDaysListItems.Count; }
        }

        public bool isAvailable
        {
            // Only exactly seven items count as a usable calendar.
            get { return totalDays == 7; }
        }

        public SevenDaysListItem itemDay1
        {
            // The itemDayN accessors index directly and throw if the list has fewer entries than
            // the day asked for.
            get { return sevenDaysListItems[0]; }
        }

        public SevenDaysListItem itemDay2
        {
            get { return sevenDaysListItems[1]; }
        }

        public SevenDaysListItem itemDay3
        {
            get { return sevenDaysListItems[2]; }
        }

        public SevenDaysListItem itemDay4
        {
            get { return sevenDaysListItems[3]; }
        }

        public SevenDaysListItem itemDay5
        {
            get { return sevenDaysListItems[4]; }
        }

        public SevenDaysListItem itemDay6
        {
            get { return sevenDaysListItems[5]; }
        }

        public SevenDaysListItem itemDay7
        {
            get { return sevenDaysListItems[6]; }
        }
    }

    public class SevenDaysListItem
    {
        public enum STATE
        {
            PAST,
            TODAY,
            FUTURE
        }

        public Reward.Type rewardType;
        public int index;
        public int currentDayIndex;
        public string dayTitle;
        public string title;
        int monsterId;
        int monsterLv;
        int monsterSkillLv;
        public int monsterExpire;
        public int rewardValue;
        public int extraValue;
        public bool isLastDay = false;

        public SevenDaysListItem(GameJSON.SevenDaysRewards json, int index, int currentDayIndex)
        {
            // The raw JSON integer is cast straight to the enum, with no range check.
            this.rewardType = (Reward.Type)json.rewardType;
            this.index = index;
            this.currentDayIndex = currentDayIndex;
            this.dayTitle = json.rewardHeading;
            this.title = json.title;

            this.rewardValue = json.rewardValue;
            this.extraValue = json.extraValue;

            // A zero in these fields means the value was not given: monster falls back to
            // rewardValue, and card keeps its default level and skill level.
            this.monsterId = MParser.ParseToInt(ref json.rewardMonsterId, 0);
            this.monsterLv = MParser.ParseToInt(ref json.rewardMonsterLv, 0);
            this.monsterSkillLv = MParser.ParseToInt(ref json.rewardMonsterSLv, 0);
            this.monsterExpire = MParser.ParseToInt(ref json.rewardMonsterExpire, 0);
        }


        public Monster monster
        {
            get
            {
                // Builds a new Monster on each read. A nonzero monsterId wins; otherwise
                // rewardValue is used as the id, so monsterId 0 with rewardValue 123 gives monster
                // 123.
                Monster monster = new Monster(monsterId > 0 ? monsterId : rewardValue);
                return monster;
            }
        }

        public Card card
        {
            get
            {
                // Each read builds a fresh Card from the monster property, so repeated reads give
                // separate instances.
                Card card = new Card(monster.monsterId);
                if (monsterLv > 0)
                {
                    card.level = monsterLv;
                }
                if (monsterSkillLv > 0)
                {
                    card.skillLevel = monsterSkillLv;
                }
                return card;
            }
        }

       public STATE state
        {
            get
            {
                // Compares this item's zero-based index with the shared current-day index: equal
                // is TODAY, greater is FUTURE, smaller is PAST.
                if (index == currentDayIndex)
                {
                    return STATE.TODAY;
                }
                else if (index > currentDayIndex)
                {
                    return STATE.FUTURE;
                }
                else
                {
                    return STATE.PAST;
                }
            }
        }

        public bool isDimIcon
        {
            get
            {
                return this.state == STATE.PAST;
            }
        }

    }

    public class ShowDetailDialog : MonoBehaviour
    {
        public SingleButton_Prefab buttonL;
        public TextContent title_TM;
        public TextContent message_TM;
        public GameObject itemTemplate;

        CalendarItem calendarItem;

        public void SetupDetailDialog(SevenDaysListItem sevenDaysListItem)
        {
            // The message text is not set here; only the title, the OK button and the item copy
            // change.
            this.title_TM.Text = sevenDaysListItem.title;
            this.title_TM.Commit();
            this.buttonL.title_TM.text = Locale.t("LABEL_OK");
            this.buttonL.onTap = () =>
            {
                AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
                // OK resets the dialog to full scale before tweening it to zero, matching the
                // calendar's own close button.
                this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                iTween.ScaleTo(gameObject, Vector3.zero, 0.3f);
            };
            this.AddCalendarItem(sevenDaysListItem);
        }

        void AddCalendarItem(SevenDaysListItem sevenDaysListItem)
        {
            // Any item from an earlier call is destroyed first, so the dialog holds one item at a
            // time.
            if (calendarItem != null)
            {
                DestroyObject(calendarItem.gameObject);
            }
            GameObject tempMenuOption = ((GameObject)Instantiate(itemTemplate, Vector3.zero, Quaternion.identity));
            calendarItem = tempMenuOption.GetComponent<CalendarItem>();
            calendarItem.transform.parent = this.transform;
            // The copy sits at a fixed offset, enlarged 1.4 times. It is set up without a dialog,
            // so tapping it opens nothing further.
            calendarItem.transform.localPosition = new Vector3(-208f, 100f, -5f);
            calendarItem.transform.localScale = new Vector3(1.4f, 1.4f, 1.0f);
            calendarItem.Setup(sevenDaysListItem);
        }
    }

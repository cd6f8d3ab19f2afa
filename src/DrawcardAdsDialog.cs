/*
 * Builds the lucky-draw ads dialog as a downward stack: a banner, the first description, a row of
 * up to six card icons and the second description. The second description turns into a scrolling
 * message when it is tall. After layout, the background is resized to the stacked height and
 * scales in over a dim layer. A tap anywhere fades it out, restores the back-press handler and
 * destroys it.
 */
using UnityEngine;

public class DrawcardAdsDialog : MonoBehaviour 
{
    public Button wholeScreenButton;
    public tk2dSlicedSprite dialogBase;
    public TextContent TC_Desc1;
    public TextContent TC_Desc2;
    public Transform iconBase_T;
    public Transform dialogCenter;
    public tk2dSprite dimLayer;

    private int showIconNumber = 6;

    public void Setup()
    {
        AdsBanner adsBanner = ResourcesManager.PrefabLoader.Load<AdsBanner>(ResourcesManager.PrefabLoader.ID.AdsBanner_Prefab);
        // The banner is created without a fade-in, so it appears at once inside the dialog.
        adsBanner.Setup( Game.runtimeData.luckyDrawAds.url , false );
        adsBanner.SetParentAndPosition( dialogBase.transform , new Vector3(-242, -45, -50) );
        adsBanner.transform.localScale *= 0.9f;

        int margin_top = 15;
        float iconScale = 0.7f;
        float startPosY = 0;

        TC_Desc1.Text = Game.runtimeData.luckyDrawAds.desc1;
        // Layout moves downward from the first description: its y minus its rendered height minus
        // a 15 margin. For example, y -20 and height 60 place the icon row at -95.
        startPosY = TC_Desc1.transform.localPosition.y - TC_Desc1.renderer.bounds.size.y - margin_top;
        iconBase_T.localPosition = new Vector3( iconBase_T.localPosition.x , startPosY , iconBase_T.localPosition.z );

        int cardCount = 0;
        foreach(Monster monster in Game.runtimeData.luckyDrawAds.drawMonsterList)
        {
            // Null entries are skipped and do not count toward the six icons.
            if( monster == null) continue;

            GridViewDataCardIcon prefab = ((GameObject)Instantiate(Core.globalPrefab.GridViewDataCardIcon)).GetComponent<GridViewDataCardIcon>();
            prefab.transform.parent = iconBase_T;

            prefab.Setup();
            // Each icon shows a throwaway card at the monster's max level and max skill level.
            var fakeCard = new Card(monster.monsterId, monster.maxLevel, monster.normalSkill.maxLevel);
            var fakedata = new DataCardIcon(fakeCard);
            // The init action hides the bonus and text overlays so only the card art shows.
            fakedata.SetInitAction(delegate(DataCardIcon data, GridViewDataCardIcon _prefab) {
                _prefab.addOn.upgradeBonus_GO.SetActive(false);
                _prefab.addOn.BotText_TC.gameObject.SetActive(false);
                _prefab.addOn.midText_TC.gameObject.SetActive(false);
                _prefab.addOn.textBackground_Sprite.gameObject.SetActive(false);
            });

            prefab.Init(fakedata);

            prefab.transform.parent = iconBase_T;

            prefab.transform.localScale *= iconScale;
            // Icons are spaced 80 units apart along x: 0, 80, … 400 for six icons.
            prefab.transform.localPosition = new Vector3( 80 * cardCount , 0 , 0 );
            cardCount ++ ;

            if( cardCount >= showIconNumber )
            {
                break;
            }
        }

        TC_Desc2.Text = Game.runtimeData.luckyDrawAds.desc2;
        // The icon row is taken as 100 units tall scaled by 0.7, i.e. 70, plus the 15 margin.
        startPosY = iconBase_T.transform.localPosition.y - (100 * iconScale) - margin_top;
        TC_Desc2.transform.localPosition = new Vector3( TC_Desc2.transform.localPosition.x , startPosY , TC_Desc2.transform.localPosition.z );

        // Text taller than 360 is replaced by a scrolling message 480 units wide at the same y,
        // with its scroll bar and sprite hidden. The original text object is then destroyed.
        if( TC_Desc2.renderer.bounds.size.y > 360.0f )
        {
            ScrollMessage desc2_SM = ScrollMessage.Create();
            desc2_SM.lineLenght = 480.0f;
            desc2_SM.Setup( Game.runtimeData.luckyDrawAds.desc2 , isShowTip:false , isShowEndMsg:false , isStopScroll:true );
            desc2_SM.transform.parent = this.dialogBase.transform;

            desc2_SM.transform.localPosition = new Vector3( 0 , TC_Desc2.transform.localPosition.y , -200 );

            desc2_SM.scrollBar.gameObject.SetActive(false);
            desc2_SM.sprite.gameObject.SetActive(false);

            startPosY = desc2_SM.transform.localPosition.y - desc2_SM.GetComponent<BoxCollider>().size.y - 60.0f; //60 = top margin + bottom margin

            DestroyObject( TC_Desc2.gameObject );
            
        }
        else
        {
            // Short text is placed directly, with a double margin (30) below it.
            startPosY = TC_Desc2.transform.localPosition.y - TC_Desc2.renderer.bounds.size.y - (margin_top * 2);
        }

        // startPosY is the negative bottom of the stack measured from y 0, so its absolute value
        // is the background height. The background is then moved up by half that height.
        this.dialogBase.dimensions = new Vector2( this.dialogBase.dimensions.x , Mathf.Abs(startPosY));
        this.dialogBase.transform.localPosition = new Vector3( this.dialogBase.transform.localPosition.x , this.dialogBase.dimensions.y / 2 );

        this.wholeScreenButton.onTap = ()=>{ this.Hide(); };
        this.Show();
    }
    /// <summary>
    /// Animates the dialog's scale and the dim layer's alpha together from _from to _to, then runs
    /// onComplate.
    /// </summary>
    private void _Animation(float _from, float _to, float _duration, System.Action onComplate = null)
    {
        // The current scale is multiplied by _from first; a start of 0 collapses the dialog before
        // the tween grows it, and a start of 1 leaves it unchanged.
        this.dialogCenter.localScale *= _from;
        this.dimLayer.color = new Color(255f, 255f, 255f, 0.7f*_from);

        iTween.ValueTo(gameObject, iTween.Hash(
                "from", _from,
                "to", _to,
                "time", _duration,
                "easeType", iTween.EaseType.linear,
                "oncomplete", (System.Action<System.Object>)((_value) =>
                    {
                        if ( onComplate != null )
                            onComplate();
                    }),
                "onupdate", (System.Action<System.Object>)((_value) => {
                        var num = (float)_value;
                        this.dialogCenter.localScale = new Vector3(num, num, 1);
                        // The dim layer's alpha follows the tween value, scaled by 0.7, so it
                        // peaks at 0.7.
                        this.dimLayer.color = new Color(255f, 255f, 255f, 0.7f*num);
                    })
            ));
    }

    public void Show()
    {
        // The back-press handler is cleared while the dialog is open.
        ViewController.SetBackPress( null );
        this._Animation( 0 , 1 , 0.2f);
    }

    public void Hide()
    {
        // On hide, back-press returns to the shop menu with its sound. The object is destroyed
        // only after the 0.2 s fade-out finishes.
        ViewController.SetBackPress( delegate() {
            AudioController.sfx.Play(TOS.SfxId.BACK_PRESS);
            ViewController.SwitchView(ViewIndex.SHOP_MENU);
        } );
        this._Animation(1 , 0 , 0.2f , ()=>{ DestroyObject(this.gameObject); } );
    }
}

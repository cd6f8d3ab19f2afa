/*
 * Displays one monster icon as a tappable Button. Each public Create instantiates the shared
 * prefab, optionally parents it at local origin, then runs the matching Init. Init picks the
 * sprite from a four-digit monster id, sets the collider, and clears the shining border and
 * element frame. A card-backed Init also adds a long-tap popup and may register the icon with the
 * rental list. Other methods change tint, fade a lighten layer with iTween, or spawn shine prefabs
 * under icon_GO.
 */
using UnityEngine;
using System.Collections;
using TOS;

public class CardIcon : Button {
    //--effect
    private const float ICON_TEXT_WIDTH = 128.0f;
    private const float ICON_TEXT_HEIGHT = 128.0f;

    //effect
    public GameObject cardIconShinning_Prefab;
    public GameObject cardIconBorderShinning_Prefab;

    //--
    public GameObject lightenLayer_GO;

    public GameObject icon_GO;
    public GameObject avatar_GO;
    public tk2dSprite imIcon_Sprite;

    public Badge ExpireTimeBadge_GO;

    private Transform _cachedAvatar_T;
    /// <summary>
    /// Looks up the avatar Transform on first access and reuses it afterwards; it is looked up
    /// again if the cache ever reads null.
    /// </summary>
    private Transform _avatar_T {
        get {
            if (_cachedAvatar_T == null) {
                _cachedAvatar_T = avatar_GO.GetComponent<Transform>();
            }
            return _cachedAvatar_T;
        }
    }

    //--
    public Material menuIconMaterial;

    //--
    private Card _card;
    public Card card {
        get {
            return _card;
        }
    }

    public tk2dSprite tk2dIcon_Sprite;

    // ======================================================
    private static CardIcon _Create(Transform parentTransform = null) {
        // The returned icon has not been initialised yet, so every public Create follows this with
        // an Init overload.
        CardIcon result = (Instantiate(Core.globalPrefab.CardIcon) as GameObject).GetComponent<CardIcon>();

        // With no parent the instance stays at the scene root, wherever the prefab puts it.
        if (parentTransform != null) {
            result.transform.parent = parentTransform;
            result.transform.localPosition = Vector3.zero;
        }

        return result;
    }

    /// <summary>
    /// Builds an empty slot with no card and a disabled collider, so it does not react to taps.
    /// </summary>
    public static CardIcon Create(Transform parentTransform) {
        CardIcon result = _Create(parentTransform);
        result.Init();

        return result;
    }

    /// <summary>
    /// Create() with no arguments resolves here and yields a null card; Init(Card) then skips the
    /// sprite and long tap but leaves the collider enabled.
    /// </summary>
    public static CardIcon Create(Card card = null, Transform parentTransform = null) {
        CardIcon result = _Create(parentTransform);
        result.Init(card);

        return result;
    }

    public static CardIcon Create(int monsterId, Transform parentTransform = null) {
        CardIcon result = _Create(parentTransform);
        result.Init(monsterId);

        return result;
    }

    /// <summary>
    /// SetSprite is not called here, so the icon keeps whatever sprite it already showed.
    /// </summary>
    public void Init() {
        //--
        _card = null;

        //--
        CleanLongTap();

        //--
        avatar_GO.renderer.enabled = false;
        collider.enabled = false;

        //--
        SetFakeBorder(Element.ID.NONE);
    }

    /// <summary>
    /// _card is not touched here, so a reused icon keeps its previous card. SetTransparent and
    /// SetDarken(bool) act on that card.
    /// </summary>
    public void Init(int monsterId) {
        // --
        enableHover = false;

        //--
        avatar_GO.renderer.enabled = false;
        collider.enabled = true;

        //--
        enableLongTap = false;
        // Every Init calls CleanLongTap before it could attach a handler.
        CleanLongTap();

        // --
        SetSprite(monsterId);

        //--
        SetShinningBorder(false, new Color(0, 0, 0, 0));
        SetFakeBorder(Element.ID.NONE);
    }

    public void Init(Card card) {
        // --
        enableHover = false;

        //--
        _card = card;
        avatar_GO.renderer.enabled = false;
        collider.enabled = true;

        //--
        CleanLongTap();
        // A null card leaves long tap off and the sprite unchanged, but the collider stays
        // enabled.
        if (_card != null) {
            enableLongTap = true;

            //--
            onLongTap += () => {
                // These checks run at tap time, not at Init. Setting enableLongTap false later
                // silences the popup, as do an open dialog block or tutorial mode. The handler
                // reads the _card field, so it shows whichever card is current when tapped.
                if (enableLongTap && !ViewController.dialogBlock && !Game.tutorialMode) {
                    AudioController.sfx.Play(SfxId.MENUOPTION_CLICK);
                    CardViewController.PopUp(_card, this, () => { });
                }
            };

            // --
            SetSprite(_card.monsterId);

            //--
            if (_card.expireTimeStampInSec >= 0)
                RentalCardManager.rentalCardList.Add(this);
        }

        //--
        SetShinningBorder(false, new Color(0, 0, 0, 0));
        SetFakeBorder(Element.ID.NONE);
    }

    private void SetSprite(int monsterId) {
        SetOverlayTexture(null);
        // Formats the id to at least four digits: 7 becomes "0007" and 12345 stays "12345".
        tk2dIcon_Sprite.SetSprite(string.Format("{0:0000}", monsterId));

        //--
        SetTransparent(false);
        // This restores opaque white only when _card is set, because both setters skip cardless
        // icons.
        SetDarken(false);
    }

    public void SetTransparent(bool isTransparent) {
        if (_card != null) {
            // This and SetDarken(bool) write the same sprite colour, so the last call wins.
            // Passing false to either gives opaque white.
            if (isTransparent) {
                tk2dIcon_Sprite.color = new Color(1, 1, 1, 0.6f);
            } else {
                tk2dIcon_Sprite.color = new Color(1, 1, 1, 1);
            }
        }
    }

    public void SetDarken(bool isDarken) {
        if (_card != null) {
            if (isDarken) {
                tk2dIcon_Sprite.color = new Color(0.282f, 0.282f, 0.282f, 1);
            } else {
                tk2dIcon_Sprite.color = new Color(1, 1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Unlike the bool overload, this applies with or without a card. The ratio is clamped to 0..1,
    /// so 1.5 gives white and -0.2 gives black.
    /// </summary>
    public void SetDarken(float ratio) {
        if (ratio < 0f)
            ratio = 0f;
        if (ratio > 1f)
            ratio = 1f;

        tk2dIcon_Sprite.color = new Color(ratio, ratio, ratio, 1f);
    }

    //--
    public void GoLighten(bool isLighten, float duration = 1, System.Action onComplete = null) {
        // Fading in leaves the layer enabled at alpha 1. Fading out runs onComplete first and then
        // disables the renderer.
        if (isLighten) {
            lightenLayer_GO.renderer.material.color = new Color(1, 1, 1 ,0);
            lightenLayer_GO.renderer.enabled = true;

            //--
            iTween.ValueTo(lightenLayer_GO, iTween.Hash(
                "from", 0f, "to", 1f, "time", duration,
                "onupdate", (System.Action<object>) ((object newVal) => {
                    lightenLayer_GO.renderer.material.color = new Color(1, 1, 1, (float)newVal);
                }),
                "oncomplete", (System.Action<object>) ((object newVal) => {
                    if (onComplete != null)
                        onComplete();
                })
            ));
        } else {
            // The fade-out always restarts from full alpha, whatever the layer showed before.
            lightenLayer_GO.renderer.material.color = new Color(1, 1, 1, 1);
            lightenLayer_GO.renderer.enabled = true;

            //--
            iTween.ValueTo(lightenLayer_GO, iTween.Hash(
                "from", 1f, "to", 0f, "time", duration,

                "onupdate", (System.Action<object>) ((object newVal) => {
                    lightenLayer_GO.renderer.material.color = new Color(1, 1, 1, (float)newVal);
                }),
                "oncomplete", (System.Action<object>) ((object newVal) => {
                    if (onComplete != null)
                        onComplete();
                    lightenLayer_GO.renderer.enabled = false;
                })
            ));
        }
    }

    //--
    public void SetShinningBorder(bool show, Color in_Color) {
        // Accessing MeshFilter.mesh gives this object its own mesh instance, which is cached for
        // later calls.
        shinningBorder.SetActive(show);
        if (shinningBorderMesh == null)
            shinningBorderMesh = shinningBorder.GetComponent<MeshFilter>().mesh;

        // The vertices are read only for their count; each vertex gets the same colour. Init
        // passes fully transparent black along with show false.
        Vector3[] pos = shinningBorderMesh.vertices;
        Color[] color = new Color[pos.Length];
        for (int i = 0; i < color.Length; i++) {
            color[i] = in_Color;
        }
        shinningBorderMesh.colors = color;
    }

    public GameObject shinningBorder;
    private Mesh shinningBorderMesh;

    //--
    public tk2dSprite fakeBorder_Sprite;
    public void SetFakeBorder(Element.ID element) {
        bool set = false;
        string spriteName = string.Empty;

        // Only these five elements have a frame. NONE or any other value leaves set false, which
        // hides the frame object. GRASS uses FRAME_EARTH and LIGHT uses FRAME_HOLY.
        switch (element) {
            case Element.ID.WATER:
                set = true;
                spriteName = "FRAME_WATER";

                break;
            case Element.ID.FIRE:
                set = true;
                spriteName = "FRAME_FIRE";
                break;
            case Element.ID.GRASS:
                set = true;
                spriteName = "FRAME_EARTH";
                break;
            case Element.ID.LIGHT:
                set = true;
                spriteName = "FRAME_HOLY";
                break;
            case Element.ID.DARK:
                set = true;
                spriteName = "FRAME_DARK";
                break;
        }

        //--
        if (set) {
            fakeBorder_Sprite.SetSprite(spriteName);
        }

        fakeBorder_Sprite.gameObject.SetActive(set);
    }

    public void SetFakeBorderFromGameplay(Element.ID element) {
        SetFakeBorder(element);
        if (fakeBorder_Sprite != null) {
            // 0.00625 is 1/160. After scaling, the frame mesh is re-pivoted to its centre.
            fakeBorder_Sprite.transform.localScale = new Vector3(0.00625f, 0.00625f, 0.00625f);

            Mesh mesh = fakeBorder_Sprite.GetComponent<MeshFilter>().mesh;
            if (mesh != null) {
                ModifyMesh.ChangePivotPoint(mesh, TextAnchor.MiddleCenter);
            }
        }
    }

    /// <summary>
    /// A null texture only hides the overlay sprite. SetSprite passes null so that a fresh icon
    /// drops any overlay it had.
    /// </summary>
    public void SetOverlayTexture(Texture2D texture, bool keepRatio = true) {
        if (texture != null) {
            imIcon_Sprite.gameObject.SetActive(true);

            tk2dSpriteCollectionData spriteCollectionData = null;
            spriteCollectionData = Common.SetSpriteCollectionData(spriteCollectionData, texture, imIcon_Sprite.transform);

            // Example with keepRatio and a 200x100 texture: ratio is 2 and shrink is 0.5, giving
            // scale (0.05, 0.05). A 100x200 texture gives ratio 0.5 and shrink 2, giving (0.1,
            // 0.1). Without keepRatio, 200x100 gives (0.05, 0.1). A square texture always gives
            // (0.1, 0.1).
            if (texture.width != texture.height) {
                float ratio = 1f * texture.width / texture.height;
                float shrink = 1f;

                if (keepRatio) {
                    shrink = 1 / ratio;
                    if (texture.width > texture.height) {
                        imIcon_Sprite.scale = new Vector3(0.1f / ratio, 0.1f * shrink, 1);
                    } else {
                        imIcon_Sprite.scale = new Vector3(0.1f, 0.1f * shrink * ratio, 1);
                    }
                } else {
                    imIcon_Sprite.scale = new Vector3(0.1f / ratio, 0.1f, 1);
                }
            } else {
                imIcon_Sprite.scale = new Vector3(0.1f, 0.1f, 1);
            }

            //--
            imIcon_Sprite.SetSprite(spriteCollectionData, 0);

        } else {
            imIcon_Sprite.gameObject.SetActive(false);
        }
    }

    public void PlayAnimationShinningFast() {
        StartCoroutine(_PlayAnimationShinningFast());
    }

    /// <summary>
    /// Grows icon_GO to 1.12 over 0.2 s and waits that long. It then spawns the inner shine, starts
    /// shrinking back, and spawns the border shine in the same frame.
    /// </summary>
    IEnumerator _PlayAnimationShinningFast() {
        //--
        iTween.ScaleTo(icon_GO, iTween.Hash(
            "scale", new Vector3(1.12f, 1.12f, 1.0f),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInOutBack,
            "islocal", true
        ));
        yield return new WaitForSeconds(0.2f);

        //--
        GameObject cardIconShinning = Instantiate(cardIconShinning_Prefab, new Vector3(9999, 9999, 9999), Quaternion.identity) as GameObject;
        cardIconShinning.transform.parent = icon_GO.transform;
        cardIconShinning.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        cardIconShinning.transform.localPosition = new Vector3(0, 0, -5);

        //--
        iTween.ScaleTo(icon_GO, iTween.Hash(
            "scale", new Vector3(1.0f, 1.0f, 1.0f),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInOutBack,
            "islocal", true
        ));

        //--
        GameObject cardIconBorderShinning = Instantiate(cardIconBorderShinning_Prefab, new Vector3(9999, 9999, 9999), Quaternion.identity) as GameObject;
        cardIconBorderShinning.transform.parent = icon_GO.transform;
        cardIconBorderShinning.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        cardIconBorderShinning.transform.localPosition = new Vector3(0, 0, -5);
    }

    //--
    public void PlayAnimationShinning() {
        StartCoroutine(_PlayAnimationShinning());
    }

    /// <summary>
    /// Waits one frame before growing. The inner shine spawns only when the grow tween completes.
    /// The shrink back is delayed 0.8 s, and the border shine appears straight away.
    /// </summary>
    IEnumerator _PlayAnimationShinning() {
        yield return null;

        //--
        iTween.ScaleTo(icon_GO, iTween.Hash(
            "scale", new Vector3(1.12f, 1.12f, 1.0f),
            "time", 0.2f,
            "easetype", iTween.EaseType.easeInOutBack,
            "islocal", true,
            "oncomplete", (System.Action<object>)((object newVal) => {
                //--
                GameObject cardIconShinning = Instantiate(cardIconShinning_Prefab, new Vector3(9999, 9999, 9999), Quaternion.identity) as GameObject;
                cardIconShinning.transform.parent = icon_GO.transform;
                cardIconShinning.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                cardIconShinning.transform.localPosition = new Vector3(0, 0, -5);

                //--
                iTween.ScaleTo(icon_GO, iTween.Hash(
                    "scale", new Vector3(1.0f, 1.0f, 1.0f),
                    "delay", 0.8f,
                    "time", 0.2f,
                    "easetype", iTween.EaseType.easeInOutBack,
                    "islocal", true
                ));

                //--
                GameObject cardIconBorderShinning = Instantiate(cardIconBorderShinning_Prefab, new Vector3(9999, 9999, 9999), Quaternion.identity) as GameObject;
                cardIconBorderShinning.transform.parent = icon_GO.transform;
                cardIconBorderShinning.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                cardIconBorderShinning.transform.localPosition = new Vector3(0, 0, -5);
            })
        ));
    }
}

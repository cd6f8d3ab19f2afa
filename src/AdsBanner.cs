/*
 * Shows a downloadable advertising banner that is cached on disk and reused while the requested
 * URL stays the same. Setup either loads the cached PNG or downloads the image. SetImage then
 * builds a sprite from it, fits it to a 540 by 200 box and sizes the tap collider, and Enter fades
 * it in. SetOnClick makes a tap open the lucky-draw ads dialog. CacheImage only downloads into the
 * cache and then destroys its own object.
 */
using UnityEngine;

public class AdsBanner : MonoBehaviour 
{
    public Button bannerButton;
    public GameObject container_GO;
    public tk2dSprite sprite_Banner;
    private int displayHeight = 200;
    private int displayWidth = 540;
    private string cachePath = Application.persistentDataPath + "/AdsBanner/";
    private string fileName = "banner";
    
    public void Setup(string url, bool bannerFadeIn=true)
    {
        // Held at zero scale so nothing shows until SetImage has an image; SetImage then restores
        // the scale and fits it.
        this.transform.localScale = Vector3.zero;
        if(bannerFadeIn)
        {
            sprite_Banner.color = new Color(255, 255, 255, 0);
        }      
        
        Texture2D cachedImage = Common.GetCachedImage( cachePath + fileName + ".png" , new Vector2(1, 1));
        // The cached file is used only if the URL stored in the game config matches the requested
        // one; a new URL forces a fresh download.
        if (cachedImage != null && Game.Config.luckydrawAdsURL == url )
        {
            this.SetImage(cachedImage);
            this.Enter(bannerFadeIn);
        }
        else
        {
            // The URL is recorded before the download starts; a null texture from the download
            // leaves the banner hidden at zero scale.
            Game.Config.luckydrawAdsURL = url;
            StartCoroutine(Common.DownloadImageByWWW(url, new Vector2(1, 1), cachePath, fileName, (Texture2D _texture) =>
            {
                if (_texture != null)
                {
                    this.SetImage(_texture);
                    this.Enter(bannerFadeIn);
                    Common.CacheAsPNG( _texture, cachePath, fileName );
                }
            }));
        }
	}

    private void SetImage(Texture2D _texture)
    {
        // Scale is reset to one first so the bounds read below are the sprite's own size. For
        // example, bounds of 1080 by 400 give scales of 0.5 and 0.5, filling the 540 by 200 box.
        this.transform.localScale = Vector3.one;
        tk2dSpriteCollectionData spriteCollection = null;
        spriteCollection = Common.SetSpriteCollectionData(spriteCollection, _texture, this.transform);
        sprite_Banner.SetSprite(spriteCollection, 0);

        float scale_y = ((float)this.displayHeight) / this.sprite_Banner.renderer.bounds.size.y;
        float scale_x = ((float)this.displayWidth) / this.sprite_Banner.renderer.bounds.size.x;

        // The collider is sized in unscaled local units, so the scale applied afterwards stretches
        // it along with the sprite.
        this.SetCollider(this.sprite_Banner.renderer.bounds.size.x , this.sprite_Banner.renderer.bounds.size.y); 

        this.transform.localScale = new Vector3(scale_x, scale_y, 1 );
    }

    private void SetCollider(float width , float height )
    {
        Debug.Log("SetCollider: " + gameObject.GetComponent<BoxCollider>().size );
        gameObject.GetComponent<BoxCollider>().size = new Vector3(width, height, 1);
        // A center at half width and minus half height puts the collider's top-left corner at the
        // object's origin, so it extends right and down.
        gameObject.GetComponent<BoxCollider>().center = new Vector3(width/2, -1 * height/2, 1);
        Debug.Log("SetCollider: " + gameObject.GetComponent<BoxCollider>().size );
    }

    public void SetOnClick()
    {
        this.bannerButton.onTap = ()=>{
            Debug.Log("Banner Button Clicked");
            DrawcardAdsDialog dialog = ResourcesManager.PrefabLoader.Load<DrawcardAdsDialog>(ResourcesManager.PrefabLoader.ID.DrawcardAdsDialog_Prefab);
            // The dialog is set up before it is reparented under the dialog layer and moved to z
            // 1800.
            dialog.Setup();
            dialog.transform.parent = MenuLayer.dialogLayer_T;
            dialog.transform.localPosition = new Vector3(0, 0, 1800);
        };
    }

    public void SetParentAndPosition(Transform parent_T , Vector3 pos)
    {
        this.transform.parent = parent_T;
        this.transform.localPosition = pos;
    }

    private void _Animation(float _from, float _to, float _duration) {
        iTween.ValueTo(gameObject, iTween.Hash(
            "from", _from,
            "to", _to,
            "time", _duration,
            "easeType", iTween.EaseType.easeInSine,
            "onupdate", (System.Action<System.Object>)((_value) =>
            {
                var num = (float)_value;
                // Only the alpha follows the tween; the other colour channels are fixed.
                sprite_Banner.color = new Color(255, 255, 255, num);
            })
            ));
    }

    public void Enter(bool bannerFadeIn=true)
    {
        // Without a fade-in, the sprite colour is left as it is.
        if( bannerFadeIn)
        {
            this._Animation(0, 1, 0.5f); 
        }
    }

    public void Exit()
    {
        // Fades out only; the object is not destroyed here.
        this._Animation(1, 0, 0.5f);
    }
    
    public void CacheImage(string url)
    {
        Texture2D cachedImage = Common.GetCachedImage(this.cachePath + this.fileName + ".png" , new Vector2(1, 1));
        // When the cache already matches the URL, nothing is done and the object is kept.
        if (cachedImage != null && Game.Config.luckydrawAdsURL == url )
        {
        }
        else
        {
            Game.Config.luckydrawAdsURL = url;
            StartCoroutine(Common.DownloadImageByWWW(url, new Vector2(1, 1), cachePath, fileName, (Texture2D _texture) =>
            {
                if (_texture != null)
                {
                    Common.CacheAsPNG(_texture, cachePath, fileName);
                    // The object is destroyed only after a successful download and cache; a null
                    // texture leaves it alive.
                    Destroy(this.gameObject);
                }
            }));
        }
    }
}

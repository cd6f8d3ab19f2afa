/*
 * Prepares a sharing card. Awake loads the game icon from Resources and attaches it as a tk2d
 * sprite under GameIcon. SetUp fills in the player's ID and name and places the messaging-platform
 * icon after the name.
 */
using UnityEngine;

public class QZoneShare : MonoBehaviour
{
	public GameObject GameIcon;
    public GameObject LandingImage;
    public GameObject BGImage;
    public TextContent UserUID;
    public TextContent UserName;
    public Transform ImIcon_Container;

    void Awake()
    {
        Texture2D tex = Resources.Load("icon128") as Texture2D;
        // Logs whether the icon load failed; a missing texture only skips the icon.
        Debug.Log("Current texture is null ? " + (tex == null).ToString());
        if (tex != null)
        {
            // This local named gameObject hides the component's own gameObject property inside the
            // block. The sprite is sized for the main camera's orthographic size over the full
            // texture, with anchor (0, 0), and is then scaled to 0.09.
            GameObject gameObject = tk2dSprite.CreateFromTexture(tex, tk2dSpriteCollectionSize.ForResolution(Camera.mainCamera.orthographicSize, tex.width, tex.height), new Rect(0f, 0f, (float)tex.width, (float)tex.height), new Vector2(0f, 0f));

            gameObject.transform.parent = GameIcon.transform;
            gameObject.transform.localPosition = new Vector3(0, 0, 0);
            gameObject.transform.localScale = new Vector3(0.09f, 0.09f, 1);
        }
    }

    public void SetUp()
    {
        // Does nothing when runtimeData.user is null.
        if (Game.runtimeData.user != null)
        {
            UserUID.Text = "<color=#E4D5B6>ID: " + Game.runtimeData.user.uid.ToString() + "</color>";

            UserName.Text = "<color=#E4D5B6>" + Game.runtimeData.user.name.ToString() + "</color>";
            // Left alignment with a lower-left anchor makes the text grow rightward from its
            // position, which the icon placement below relies on.
            UserUID.textmesh.alignment = TextAlignment.Left;
            UserUID.textmesh.anchor = TextAnchor.LowerLeft;

            UserName.textmesh.alignment = TextAlignment.Left;
            UserName.textmesh.anchor = TextAnchor.LowerLeft;
            IMPlatformIcon_Prefab IMIcon = ResourcesManager.PrefabLoader.Load<IMPlatformIcon_Prefab>(ResourcesManager.PrefabLoader.ID.IMPlatformIcon_Prefab);
            IMIcon.Setup(ImIcon_Container);
            // The icon sits 30 units past the name's rendered width and 15 units up, e.g. a
            // 200-unit-wide name puts it at x = 230.
            IMIcon.transform.localPosition = new Vector3(UserName.renderer.bounds.size.x + 30, 15, 0);
        }
    }
}

/*
 * Builds the monster picture for a card from two generated quads, a textured image and a shadow,
 * both parented under this object. Setup destroys the previous pair and loads the card texture,
 * stopping early if none is found. Otherwise it creates both quads and leaves this object inactive
 * for a caller to show. FadeOutOverlay layers a temporary copy with another shader over the image
 * and fades it out.
 */
using UnityEngine;

public class CardView_CardMonster : iMonoBehaviour
{
    /// <summary>
    /// Current image and shadow quads, replaced on each Setup.
    /// </summary>
    private GameObject texture_GO;
    private GameObject shadow_GO;
    public Shader overlayShader;

	public void Setup(Card card)
    {
        if (shadow_GO != null)
        {
            Destroy(shadow_GO);
        }

        if (texture_GO != null)
        {
            Destroy(texture_GO);
        }
        
        Texture2D tex = ResourcesManager.TextureLoader.Load(card);
        // With no texture, the method returns before deactivating this object, after the old quads
        // were already destroyed.
        if (tex == null)
        {
            return;
        }

        _SetupTexture(card, tex);
        _SetupShadow(card);

        gameObject.SetActive(false);
    }

    private void _SetupShadow(Card card)
    {
        // shadowType is 1-based: it indexes the MaterialLib shadow tables at shadowType - 1, so 1
        // selects the first entry. Widths are scaled by 320 and heights by 480.
        shadow_GO = CreateRect.Create(
            MaterialLib.shadowWidth[card.shadowType - 1] * 640f / 2f,
            MaterialLib.shadowHeight[card.shadowType - 1] * 960f / 2f,
            MaterialLib.gamePlayMat,
            MaterialLib.shadowUV[card.shadowType - 1].x, 64) as GameObject;
        shadow_GO.AddComponent<DestroyMeshOnDisable>();

        // The world position is set before parenting, and assigning Transform.parent keeps the
        // world position. So the shadow ends up shifted by shadowOffsetX and one unit higher on z
        // than this object.
        shadow_GO.transform.position = new Vector3(transform.position.x + card.shadowOffsetX, transform.position.y, transform.position.z + 1f);
        shadow_GO.transform.parent = transform;
    }

    private void _SetupTexture(Card card, Texture2D tex)
    {
        // Each sprite cell is 42.5 units, e.g. a card 4 cells wide and 5 high gives a 170 by 212.5
        // quad.
        float CELL_SIZE = 42.5f;
        texture_GO = CreateRect.Create(card.width * CELL_SIZE, 
                                       card.height * CELL_SIZE, 
                                       tex, 
                                       EnemyData.GetUV(tex, 
                                                       card.width, 
                                                       card.height), 
                                       64) as GameObject;
        texture_GO.AddComponent<DestroyMeshOnDisable>();        

        texture_GO.transform.parent = transform;
        texture_GO.transform.localScale = Vector3.one;
        texture_GO.transform.localPosition = Vector3.zero;

        // Moves the pivot of CreateRect.tmpMesh, read right after the Create call above, up by the
        // image height plus shadowOffsetY.
        ModifyMesh.ChangePivotPoint(CreateRect.tmpMesh, 
                                    new Vector3(0.0f, 
                                                (card.height * CELL_SIZE) + card.shadowOffsetY, 
                                                0));
    }

    public void FadeOutOverlay()
    {
        if (texture_GO == null)
        {
            return;
        }

        // The copy sits one unit lower on z and uses the overlay shader. Its alpha tweens from 1
        // to 0 over 0.3 s, and then it is destroyed.
        GameObject tempTexture_GO = Instantiate(texture_GO) as GameObject;
        tempTexture_GO.transform.parent = texture_GO.transform.parent;
        tempTexture_GO.transform.position = new Vector3(texture_GO.transform.position.x, 
                                                        texture_GO.transform.position.y, 
                                                        texture_GO.transform.position.z - 1.0f);

        tempTexture_GO.transform.localScale = texture_GO.transform.localScale;
        tempTexture_GO.renderer.material.shader = overlayShader;

        // The tween is attached to texture_GO, while its callbacks change only the copy.
        iTween.ValueTo(texture_GO, iTween.Hash(
            "from", 1.0f,
            "to", 0f,
            "time", 0.3f,
            "onupdate", (System.Action<object>)((object newVal) => 
            {
                tempTexture_GO.renderer.material.color = new Color(1, 
                                                                   1, 
                                                                   1, 
                                                                   (float)newVal);
            }),
            "oncomplete", (System.Action<object>)((object newVal) =>
            {
                Destroy(tempTexture_GO);
            })));
    }
}

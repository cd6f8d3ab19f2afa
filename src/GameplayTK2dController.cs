/*
 * Maps IconName values to sprite names and collection slots so ChangeIcon can swap a tk2dSprite's
 * image. The constructor loads each named collection prefab from Resources and keeps its
 * tk2dSpriteCollectionData, and the lazy instance property builds one controller on first access
 * and reuses it.
 */
using UnityEngine;
public class GameplayTK2dController : MonoBehaviour {


#region Singleton

    public static GameplayTK2dController instance{

        get{

            if(_instance==null){
                _instance = new GameplayTK2dController();
            }
            return _instance;
        }

    }
    static GameplayTK2dController _instance;

#endregion
    
////////////////////////////////////////
#region Data


    tk2dSpriteCollectionData[] collectionData = new tk2dSpriteCollectionData[2];

    
    string[] collectionDataName = new string[] { 
        "tureColorCollection 02" };



    GameplayTK2dController(){

        // The loop stops at the shorter array, so with one name only collectionData[0] is filled
        // and slot 1 stays null.
        for(int i=0; i<collectionData.Length && i<collectionDataName.Length;i++){
            collectionData[i] = ((GameObject)Resources.Load("GamePlayUIResources/"+ collectionDataName[i])).GetComponent<tk2dSpriteCollectionData>();
        }

    }


    string[] spriteName = new string[] { "batch1", "batch2", "batch3", "batch4", "goldCup" };


    /// <summary>
    /// Each entry picks the collectionData slot for the sprite at the same position in spriteName.
    /// </summary>
    int[] collectionIndex = new int[] { 0, 0, 0, 0, 0 };

#endregion


////////////////////////////////////
#region Method

    public void ChangeIcon(tk2dSprite tk,IconName iconName){

        // The enum value indexes both arrays, so IconName order must match them; goldCup is 4,
        // giving sprite "goldCup" from slot 0.
        int index = (int)iconName;
        tk.SetSprite(collectionData[collectionIndex[index]],spriteName[index]);

    }
    public enum IconName{

        batch1,
        batch2,
        batch3,
        batch4,
        goldCup
    }
#endregion
}

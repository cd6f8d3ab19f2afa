/*
 * Loads packed texture atlases from Resources and hands out one shared material per atlas, plus
 * per-entry UV rectangles. An id keeps the atlas index in its upper 16 bits and the UV entry in
 * its lower 16. GetMaterial, GetTexture and GetAlphaTexture load the atlas lazily and record the
 * caller's key as a holder. Release removes one holder; once an atlas has no holders, its textures
 * are unloaded and its material dropped. ReleaseAll does the same for every atlas regardless of
 * holders.
 */
using UnityEngine;
using System.Collections.Generic;

public class TexManager {
	
	/// <summary>
	/// Resources folder prefix placed before every atlas name when loading.
	/// </summary>
	private const string filePath = "PackedTexture/";
	
	/// <summary>
	/// Holder keys for each atlas; a key is stored at most once, and Release unloads the atlas when
	/// its list empties.
	/// </summary>
	private static List<object>[] keys = {new List<object>()};
	/// <summary>
	/// Colour atlas names, indexed by atlas id; alphaTexName below is its parallel alpha list.
	/// </summary>
	private static string[] texName = {
		"MultiPlaylIcon_T1024_RGB4",
		};
	
	private static string[] alphaTexName = {
		"MultiPlaylIcon_T1024_A8",
		};
	/// <summary>
	/// For example, id 0x00000003 selects atlas 0 and UV entry 3.
	/// </summary>
	private const int maskForGettingTexId = unchecked((int)0xFFFF0000); // texture ID
	private const int maskForGettingUVId = 0x0000FFFF; // UV list id
	
	#region uv
	
	private static float[][] widthToHeight = 
	{ //width               height
		new []{0.265f,0f,   1f,0f,	1f,0f,	0.265f,0f,	0.265f,0f,	1f,0f,	1f,0f,	1.021583f,0f,	0.265f,0f,	1f,0f,	1f,0f,	1f,0f,1f,0f,	1f,0f,1f,0f,	1f,0f,1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	1f,0f,	0.09166667f,	0f,	1f,0f,	},
	};
	
	//target UV - UVIndex in db
	private static Vector2[][][] uvs = {
		new []{
			new []{new Vector2(0.5878906f,	0),	new Vector2(0.5878906f,	0.05175781f),	new Vector2(0.7832031f,	0.05175781f),	new Vector2(0.7832031f,	0)},
			new []{new Vector2(0,	0.1962891f),	new Vector2(0,	0.3212891f),	new Vector2(0.125f,	0.3212891f),	new Vector2(0.125f,	0.1962891f)},
			new []{new Vector2(0,	0.3232422f),	new Vector2(0,	0.4482422f),	new Vector2(0.125f,	0.4482422f),	new Vector2(0.125f,	0.3232422f)},
			new []{new Vector2(0.7851563f,	0),	new Vector2(0.7851563f,	0.05175781f),	new Vector2(0.9804688f,	0.05175781f),	new Vector2(0.9804688f,	0)},
			new []{new Vector2(0.2646484f,	0.3095703f),	new Vector2(0.2646484f,	0.3613281f),	new Vector2(0.4599609f,	0.3613281f),	new Vector2(0.4599609f,	0.3095703f)},
			new []{new Vector2(0,	0.4501953f),	new Vector2(0,	0.5751953f),	new Vector2(0.125f,	0.5751953f),	new Vector2(0.125f,	0.4501953f)},
			new []{new Vector2(0,	0.5771484f),	new Vector2(0,	0.7021484f),	new Vector2(0.125f,	0.7021484f),	new Vector2(0.125f,	0.5771484f)},
			new []{new Vector2(0,	0.05566406f),	new Vector2(0,	0.1943359f),	new Vector2(0.1357422f,	0.1943359f),	new Vector2(0.1357422f,	0.05566406f)},
			new []{new Vector2(0.4619141f,	0.3095703f),	new Vector2(0.4619141f,	0.3613281f),	new Vector2(0.6572266f,	0.3613281f),	new Vector2(0.6572266f,	0.3095703f)},
			new []{new Vector2(0,	0.7041016f),	new Vector2(0,	0.8291016f),	new Vector2(0.125f,	0.8291016f),	new Vector2(0.125f,	0.7041016f)},
			new []{new Vector2(0,	0.8310547f),	new Vector2(0,	0.9560547f),	new Vector2(0.125f,	0.9560547f),	new Vector2(0.125f,	0.8310547f)},
			new []{new Vector2(0.1376953f,	0.05566406f),	new Vector2(0.1376953f,	0.1806641f),	new Vector2(0.2626953f,	0.1806641f),	new Vector2(0.2626953f,	0.05566406f)},
			new []{new Vector2(0.2646484f,	0.05566406f),	new Vector2(0.2646484f,	0.1806641f),	new Vector2(0.3896484f,	0.1806641f),	new Vector2(0.3896484f,	0.05566406f)},
			new []{new Vector2(0.3916016f,	0.05566406f),	new Vector2(0.3916016f,	0.1806641f),	new Vector2(0.5166016f,	0.1806641f),	new Vector2(0.5166016f,	0.05566406f)},
			new []{new Vector2(0.5185547f,	0.05566406f),	new Vector2(0.5185547f,	0.1806641f),	new Vector2(0.6435547f,	0.1806641f),	new Vector2(0.6435547f,	0.05566406f)},
			new []{new Vector2(0.6455078f,	0.05566406f),	new Vector2(0.6455078f,	0.1806641f),	new Vector2(0.7705078f,	0.1806641f),	new Vector2(0.7705078f,	0.05566406f)},
			new []{new Vector2(0.7724609f,	0.05566406f),	new Vector2(0.7724609f,	0.1806641f),	new Vector2(0.8974609f,	0.1806641f),	new Vector2(0.8974609f,	0.05566406f)},
			new []{new Vector2(0.1376953f,	0.1826172f),	new Vector2(0.1376953f,	0.3076172f),	new Vector2(0.2626953f,	0.3076172f),	new Vector2(0.2626953f,	0.1826172f)},
			new []{new Vector2(0.1376953f,	0.3095703f),	new Vector2(0.1376953f,	0.4345703f),	new Vector2(0.2626953f,	0.4345703f),	new Vector2(0.2626953f,	0.3095703f)},
			new []{new Vector2(0.1376953f,	0.4365234f),	new Vector2(0.1376953f,	0.5615234f),	new Vector2(0.2626953f,	0.5615234f),	new Vector2(0.2626953f,	0.4365234f)},
			new []{new Vector2(0.1376953f,	0.5634766f),	new Vector2(0.1376953f,	0.6884766f),	new Vector2(0.2626953f,	0.6884766f),	new Vector2(0.2626953f,	0.5634766f)},
			new []{new Vector2(0.1376953f,	0.6904297f),	new Vector2(0.1376953f,	0.8154297f),	new Vector2(0.2626953f,	0.8154297f),	new Vector2(0.2626953f,	0.6904297f)},
			new []{new Vector2(0.1376953f,	0.8173828f),	new Vector2(0.1376953f,	0.9423828f),	new Vector2(0.2626953f,	0.9423828f),	new Vector2(0.2626953f,	0.8173828f)},
			new []{new Vector2(0.2646484f,	0.1826172f),	new Vector2(0.2646484f,	0.3076172f),	new Vector2(0.3896484f,	0.3076172f),	new Vector2(0.3896484f,	0.1826172f)},
			new []{new Vector2(0.3916016f,	0.1826172f),	new Vector2(0.3916016f,	0.3076172f),	new Vector2(0.5166016f,	0.3076172f),	new Vector2(0.5166016f,	0.1826172f)},
			new []{new Vector2(0.5185547f,	0.1826172f),	new Vector2(0.5185547f,	0.3076172f),	new Vector2(0.6435547f,	0.3076172f),	new Vector2(0.6435547f,	0.1826172f)},
			new []{new Vector2(0.6455078f,	0.1826172f),	new Vector2(0.6455078f,	0.3076172f),	new Vector2(0.7705078f,	0.3076172f),	new Vector2(0.7705078f,	0.1826172f)},
			new []{new Vector2(0,	0),	new Vector2(0,	0.05371094f),	new Vector2(0.5859375f,	0.05371094f),	new Vector2(0.5859375f,	0)},
			new []{new Vector2(0.7724609f,	0.1826172f),	new Vector2(0.7724609f,	0.3076172f),	new Vector2(0.8974609f,	0.3076172f),	new Vector2(0.8974609f,	0.1826172f)},
			},
		 };
	#endregion
	/// <summary>
	/// Per-atlas caches parallel to texName. They are filled on first use and stay null until then.
	/// </summary>
	static Texture[] texs	 = new Texture[1];
	static Texture[] alphaTexs 	 = new Texture[1];
	static Material[] mat = new Material[1];
	
	/// <summary>
	/// Builds the material once per atlas. When it already exists, key is still added to the holders.
	/// </summary>
	public static Material GetMaterial(int id, object key){
		// The upper 16 bits give the atlas index.
		int texId = id >> 16;
		
		// Only the first request builds the material. Its GetTexture and GetAlphaTexture calls
		// load the textures and register the key.
		if(mat[texId] == null){
			mat[texId] = new Material(Shader.Find("ShaderDevA/alphaMap_A"));
			mat [texId].mainTexture = GetTexture (id, key);
			mat[texId].SetTexture("_AlphaTex", GetAlphaTexture(id, key));
		} else if (!keys [texId].Contains (key)) {
			keys[texId].Add(key);
		}
		return mat [texId];
	}
	
	public static Texture GetTexture (int id, object key) {
		int texId = id >> 16;
		// The first load also fetches the alpha texture when the atlas has an alpha name.
		if (texs[texId] == null) {
			texs[texId] = (Texture)Resources.Load(filePath + texName[texId]);
			
			if(alphaTexName[texId] != null){
				alphaTexs[texId] = (Texture)Resources.Load(filePath + alphaTexName[texId]);
			}
		}
		// Runs on every call, so any caller reaching the texture becomes a holder exactly once.
		if (!keys [texId].Contains (key)) {
			keys[texId].Add(key);
		}
		return texs[texId];
	}
	
	public static Texture GetAlphaTexture (int id, object key) {
		int texId = id >> 16;
		// If the alpha texture is missing, GetTexture loads the atlas and registers the key. An
		// atlas without an alpha name still returns null.
		if (alphaTexs [texId] == null) {
			GetTexture(id, key);
		}		
		return alphaTexs[texId];
	}
	
	public static void Release (int id, object key) {
		int texId = id >> 16;
		
		// Only the first matching entry is removed, since keys are never stored twice.
		int keyId = keys [texId].IndexOf (key);
		if (keyId != -1) {
			keys[texId].RemoveAt(keyId);
		}
		
		// This also runs when the key was not a holder, so releasing an atlas with no holders
		// unloads it as well.
		if (keys [texId].Count == 0) {
			Resources.UnloadAsset (texs[texId]);
			if(alphaTexs[texId] != null)
			{
				Resources.UnloadAsset (alphaTexs[texId]);
			}
			
			// Dropping the material makes the next GetMaterial build a fresh one.
			mat[texId] = null;
		}
	}
	
	public static void ReleaseAll () {
		// Every material is cleared; textures are unloaded and holders cleared only for atlases
		// that were loaded.
		for (int i = 0; i < texs.Length; i++) {
			mat[i] = null;
			if (texs[i] != null) {
				Resources.UnloadAsset (texs[i]);
				if(alphaTexs[i] != null)
				{
					Resources.UnloadAsset (alphaTexs[i]);
				}
				keys[i].Clear ();
			}
		}
	}
	
	public static void DebugCurrentLoadedTex (){
	}
	
	/// <summary>
	/// Returns four corners for the entry, ordered (x0,y0), (x0,y1), (x1,y1), (x1,y0). Id 0 gives x
	/// from 0.5878906 to 0.7832031 and y from 0 to 0.05175781.
	/// </summary>
	public static Vector2[] GetUV(int id)
	{
		return uvs[id >> 16][id & maskForGettingUVId];
	}
}

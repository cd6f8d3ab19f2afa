using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One gem of the board: its element (0 while erased) and level, shown as a cell of the gem atlas
/// (a column per element, a row per level), with the icons skills append to it.
/// </summary>
public class PuzzleGem : MonoBehaviour
{
	/// <summary>
	/// The world position of each board cell.
	/// </summary>
	public static Vector3[] positions = new Vector3[30];

	public int element, gemLv = 1, index;
	public bool isHided, blocked;
	public Renderer myR;
	public Transform myT;
	public KeyedFlag cannotBeChangedBySkill = new KeyedFlag(false), cannotBeErased = new KeyedFlag(false);

	readonly Dictionary<int, Transform> appendIcons = new Dictionary<int, Transform>();
	Mesh mesh;

	void Awake()
	{
		myT = transform;
		myR = renderer;
		myR.sharedMaterial = MaterialLib.puzzleMat;
		mesh = Quad(GetComponent<MeshFilter>());
	}

	static Mesh Quad(MeshFilter filter)
	{
		Mesh m = filter.mesh;
		m.vertices = new[] { new Vector3(-0.5f, -0.5f), new Vector3(0.5f, -0.5f), new Vector3(-0.5f, 0.5f), new Vector3(0.5f, 0.5f) };
		m.triangles = new[] { 0, 2, 3, 0, 3, 1 };
		return m;
	}

	public static float findXPos(int index)
	{
		return index % 6;
	}

	public static float findYPos(int index)
	{
		return index / 6;
	}

	public void Place(int index)
	{
		this.index = index;
		myT.position = positions[index];
	}

	public void changeElement(int element)
	{
		this.element = element;
		UpdateAppearance(0);
	}

	/// <summary>
	/// Shows the element and level; an element outside the board's range adds errorCode to the
	/// battle's error code (a bad restore) and shows as none.
	/// </summary>
	public void UpdateAppearance(int errorCode)
	{
		if (element < 0 || element >= Element.NUM_ELEMENT || gemLv < 1 || gemLv > 2)
		{
			RestoreGameplay.protectedData.errorCode |= errorCode;
			element = 0;
		}
		float u = element / 7f, v = (gemLv - 1) / 2f;
		mesh.uv = new[] { new Vector2(u, v), new Vector2(u + 1 / 7f, v), new Vector2(u, v + 0.5f), new Vector2(u + 1 / 7f, v + 0.5f) };
		myR.enabled = element > 0 && !isHided;
	}

	public void Erase()
	{
		element = 0;
		myR.enabled = false;
		DestroyAllAppendIcon();
	}

	public void AddBlock()
	{
		blocked = true;
	}

	public void RemoveBlock()
	{
		blocked = false;
	}

	#region Append icons

	public void AppendIcon(Material material, int id, Vector3 localPosition, Vector3 localEulerAngles, Vector3 localScale)
	{
		DestroyAppendIcon(id);
		GameObject go = new GameObject("AppendIcon" + id);
		Quad(go.AddComponent<MeshFilter>());
		go.AddComponent<MeshRenderer>().sharedMaterial = material;
		Transform t = go.transform;
		t.parent = myT;
		t.localPosition = localPosition;
		t.localEulerAngles = localEulerAngles;
		t.localScale = localScale;
		appendIcons[id] = t;
	}

	public Transform GetAppendIconT(int id)
	{
		Transform t;
		return appendIcons.TryGetValue(id, out t) ? t : null;
	}

	public bool HaveAppendIcon()
	{
		return appendIcons.Count > 0;
	}

	public bool HaveThisAppendIcon(int id)
	{
		return appendIcons.ContainsKey(id);
	}

	public void DestroyAppendIcon(int id)
	{
		Transform t = GetAppendIconT(id);
		if (t != null)
			Destroy(t.gameObject);
		appendIcons.Remove(id);
	}

	public void DestroyAllAppendIcon()
	{
		foreach (Transform t in appendIcons.Values)
			Destroy(t.gameObject);
		appendIcons.Clear();
	}

	public void DisableIcon()
	{
		ShowIcons(false);
	}

	/// <summary>
	/// Hides the icons for a while.
	/// </summary>
	public void DisableIcon(float time)
	{
		ShowIcons(false);
		StartCoroutine(EnableIconLater(time));
	}

	IEnumerator EnableIconLater(float time)
	{
		yield return new WaitForSeconds(time);
		EnableIcon();
	}

	public void EnableIcon()
	{
		ShowIcons(true);
	}

	void ShowIcons(bool show)
	{
		foreach (Transform t in appendIcons.Values)
			t.gameObject.SetActive(show);
	}

	#endregion
}

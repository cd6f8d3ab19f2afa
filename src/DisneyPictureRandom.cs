using UnityEngine;

/// <summary>
/// A road tile's picture frames: each shows a picture drawn at random from the set.
/// </summary>
public class DisneyPictureRandom : MonoBehaviour
{
	public Renderer[] frames;
	public Texture[] pictures;

	public void SetPictures()
	{
		foreach (Renderer frame in frames)
			frame.material.mainTexture = pictures[Random.Range(0, pictures.Length)];
	}
}

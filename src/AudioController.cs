using System;
using UnityEngine;
using TOS;

/// <summary>
/// The game's music (bgm) and sound effects (sfx). The device plays them; here each keeps what it
/// was last asked to play, and the music its volume through fades.
/// </summary>
public static class AudioController
{
	public class Music
	{
		public BgmId current;
		public float volume = 1f;
		public bool isPlaying { get { return current != BgmId.NONE && volume > 0; } }

		public void Play(BgmId id)
		{
			current = id;
			volume = 1f;
		}

		public void FadeIn(Action onComplete = null)
		{
			volume = 1f;
			if (onComplete != null) onComplete();
		}

		public void FadeOut() { volume = 0f; }
	}

	public class Effects
	{
		/// <summary>The last effect played: an SfxId or a clip.</summary>
		public object last;

		public void Play(SfxId id) { last = id; }
		public void Play(AudioClip clip) { last = clip; }
	}

	public static readonly Music bgm = new Music();
	public static readonly Effects sfx = new Effects();
}

using System.Collections.Generic;
using UnityEngine;

namespace ResourcesManager
{
	/// <summary>Card art, loaded once per monster ("CardTexture/&lt;monster id&gt;") and kept until Reset.</summary>
	public static class TextureLoader
	{
		static readonly Dictionary<int, Texture2D> _loaded = new Dictionary<int, Texture2D>();

		public static Texture2D Load(Card card)
		{
			Texture2D texture;
			if (!_loaded.TryGetValue(card.monsterId, out texture))
				_loaded[card.monsterId] = texture = Resources.Load("CardTexture/" + card.monsterId.ToString("0000"), typeof(Texture2D)) as Texture2D;
			return texture;
		}

		/// <summary>Lets the art go (before a battle, which needs the memory).</summary>
		public static void Reset()
		{
			foreach (Texture2D texture in _loaded.Values) Resources.UnloadAsset(texture);
			_loaded.Clear();
		}
	}
}

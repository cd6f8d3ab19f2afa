using UnityEngine;

/// <summary>The card view's panel for a monster's story; the card view keeps its story button hidden.</summary>
public class CharacterStoryPanel : MonoBehaviour
{
}

using System;

/// <summary>
/// What a build of one language carries (filled in by the editor's build tools, which run only
/// inside the Unity editor; the game reads none of it).
/// </summary>
[Serializable]
public class BuildData
{
}

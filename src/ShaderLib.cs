/*
 * Looks up shaders by name once: the static fields are filled when the class is first used, and
 * the instance fields when the single shared instance is made; Shader.Find gives null for a shader
 * it cannot find.
 */
using UnityEngine;

/// <summary>
/// The shaders the battle and menus switch materials to.
/// </summary>
public class ShaderLib
{
	public static ShaderLib instance = new ShaderLib();

	public static Shader normalShader = Shader.Find("Game/Normal");
	public static Shader pureCoverShader = Shader.Find("Game/PureCover");
	public static Shader monsterShader = Shader.Find("Game/Monster");
	public static Shader monsterDieShader = Shader.Find("Game/MonsterDie");
	public static Shader monsterFlashShader = Shader.Find("Game/MonsterFlash");

	public Shader shapeShader = Shader.Find("Game/Shape");
	public Shader tex_A_Shader = Shader.Find("Game/Tex_A");
	public Shader Tex2WithAlphaMapWithLerpShape = Shader.Find("Game/Tex2WithAlphaMapWithLerpShape");
	public Shader vertexTex2Side = Shader.Find("Game/VertexTex2Side");
}

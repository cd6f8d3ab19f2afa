/*
 * A serializable container that holds one BuildData per language code field, all public so a
 * serializer can fill them.
 */
using System;
using System.Runtime.CompilerServices;

[Serializable]
public class DradazoBuildImportedLanguage
{
	public DradazoBuildImportedLanguage ()
	{
	}

	public BuildData EN;

	public BuildData ZH;

	public BuildData CN;

	public BuildData KO;

	public BuildData TH;

	public BuildData S8;

	public BuildData CN_TC;

	public BuildData ZH_EXTERNAL;
}

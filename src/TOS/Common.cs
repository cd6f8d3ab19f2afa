using UnityEngine;

namespace TOS
{
	public class Common
	{
		/// <summary>
		/// An instance of the prefab at path (under Resources), as its component T.
		/// </summary>
		public static T CreateObject<T>(string path)
		{
			return ((GameObject)Object.Instantiate(Resources.Load(path))).GetComponent<T>();
		}

		/// <summary>
		/// The day theme from 6:00 to 18:00, the night theme otherwise.
		/// </summary>
		public static BgmId GetMainThemeBgmId()
		{
			int hour = System.DateTime.Now.Hour;
			return hour >= 6 && hour < 18 ? BgmId.MAIN_THEME_DAY : BgmId.MAIN_THEME_NIGHT;
		}
	}
}

using UnityEngine;

namespace Com.cyriro.Climbninja
{
	// < 저장된 게임 데이터를 읽어줌
	public class GameData
	{
		private static GameData s_instance;

		public static GameData Instance
		{
			get
			{
				if (s_instance == null)
					s_instance = new GameData();
				return s_instance;
			}
		}

		// Selected character 1..10, written by VyborNinja and OneZapusk.
		public int GetBirdTypeData
		{
			get { return PlayerPrefs.GetInt(Constants.BIRD_TYPE); }
		}
	}
	// >
}

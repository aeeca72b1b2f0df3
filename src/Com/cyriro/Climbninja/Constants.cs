namespace Com.cyriro.Climbninja
{
	// < 상수들을 저장해둠
	public class Constants
	{
		// < 새 종류
		public const string BIRD_TYPE = "BirdType";
		// >
		// < 두 번째 새
		public const string STATUS_BIRD_2 = "StatusBird2";
		// >
		// < 세 번째 새
		public const string STATUS_BIRD_3 = "StatusBird3";
		// >
		// < 보석
		public const string GEM = "Gem";
		// >
		// < 최고 층
		public const string BEST_FLOOR = "BestFloor";
		// >
		// < 버튼 누르는 소리
		public const string BUTTON_SOUND = "ButtonSound";
		// > 
		// < 보석을 먹었을 때 효과음
		public const string GEM_SOUND = "GemSound";
		// >
		// < 비명 효과음
		public const string BIRD_SOUND = "BirdSound";
		// >
		// < 죽었을 때 나는 소리
		public const string DIE_SOUND = "DieSound";
		// >
	}
	// >
}

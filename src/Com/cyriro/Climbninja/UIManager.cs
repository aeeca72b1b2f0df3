using System.Collections;
using UnityEngine;

namespace Com.cyriro.Climbninja
{
	public class UIManager : MonoBehaviour
	{
		public static UIManager instance;

		public PlayerController m_player;
		// Seconds before play resumes after the player was saved.
		public float m_waitTime = 1f;

		void Awake()
		{
			instance = this;
		}

		// < 잠시 기다린 뒤 다시 플레이
		public IEnumerator WaitToRePlay()
		{
			yield return new WaitForSeconds(m_waitTime);
			m_player.LiveAgain();
		}
		// >
	}
}

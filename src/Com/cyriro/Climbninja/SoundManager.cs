using UnityEngine;

namespace Com.cyriro.Climbninja
{
	public class SoundManager : MonoBehaviour
	{
		public static SoundManager instance;

		// Clips named after the Constants sounds (ButtonSound, GemSound, BirdSound, DieSound).
		public AudioClip[] m_clips;

		private AudioSource m_audio;

		void Awake()
		{
			instance = this;
			m_audio = GetComponent<AudioSource>();
		}

		// < 이름으로 효과음을 재생
		public void PlaySound(string name)
		{
			for (int i = 0; i < m_clips.Length; i++)
			{
				if (m_clips[i].name == name)
				{
					m_audio.clip = m_clips[i];
					m_audio.volume = PlayerPrefs.GetFloat("VolumeZvuki");
					m_audio.Play();
					return;
				}
			}
		}
		// >
	}
}

using UnityEngine;

namespace Com.cyriro.Climbninja
{
	public class EnemyCloseEye : MonoBehaviour 
	{
		#region Private Fields

		// < 적 캐릭터의 눈
		private SpriteRenderer m_eye;
		// >

		#endregion

		private EnemyCloseEye()
		{
		}

		#region MonoBehavior Functions

		void Awake()
		{
			// The eye sprite is on this same object.
			m_eye = GetComponent<SpriteRenderer>();
		}

		void Start()
		{
			// < CloseEye 함수를 2초 후부터 1초 주기로 반복하여 실행
			InvokeRepeating("CloseEye", 2f, 1f);
			// >
		}

		#endregion

		#region Private Methods

		// < 적 캐릭터가 눈을 깜빡이도록 함
		void CloseEye ()
		{
			// < 적 캐릭터의 눈을 활성화
			m_eye.enabled = true;
			// >
			// < 30% 확률로 비활성화
			if (Random.value <= 0.3f)
				m_eye.enabled = false;
			// >
		}
		// >

		#endregion
	}
}

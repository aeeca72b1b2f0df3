using UnityEngine;

namespace Com.cyriro.Climbninja
{
	public class DestroyGemEffect : MonoBehaviour 
	{
		private DestroyGemEffect()
		{
		}

		#region Public Methods

		// < 보석 획득 효과를 제거함
		public void DestroyEffect ()
		{
			// Destroys only this object; TurnOffBonusEffect hides the grandparent instead.
			Destroy(gameObject);
		}
		// >
		// < 획득했던 보석 효과를 끔
		public void TurnOffBonusEffect ()
		{
			// Requires a parent and a grandparent; otherwise this throws.
			transform.parent.parent.gameObject.SetActive(false);
		}
		// >

		#endregion
	}
}

/*
 * Makes the camera follow the target upward only, easing toward 3 units above it while keeping its
 * starting x and z.
 */
using UnityEngine;

namespace Com.cyriro.Climbninja
{
	public class CameraFollow : MonoBehaviour
	{
		#region Private Fields

		private float m_OffsetX;
		private float m_OffsetZ;
		private Vector3 m_CurrentVelocity;

		 public float x;
		 public float y;


		#endregion

		#region Public Properties and Variables

		public Transform target;
		public float smoothTime = 0.45f;

		#endregion

		private CameraFollow()
		{
		}

		#region MonoBehavior Functions

		void Start()
		{
			Initialize();
		}

		#endregion

		#region Private Methods

		void Initialize()
		{
			m_OffsetX = transform.position.x;
			m_OffsetZ = transform.position.z;
			// Unparenting stops a parent's movement from dragging the camera along.
			transform.parent = null;
		}

		void LateUpdate()
		{

 
				 // < 충분히 올라갔다면 카메라 위치를 변경
				 if(x<target.position.y && x>=y){
					 // The target must be above last frame's height x, and x must not be below y,
					 // the height at the last move; e.g. after a drop from 6 to 4 with y at 5, the
					 // camera waits until x is back at 5. SmoothDamp only steps on such frames.
					 Vector3 targetCamPos = new Vector3(m_OffsetX, target.position.y + 3, m_OffsetZ);
					transform.position = Vector3.SmoothDamp(transform.position, targetCamPos,ref m_CurrentVelocity, smoothTime);

					y = x;
				 }
				 // >


 
					x =  target.position.y;

		}

		#endregion
	}
}

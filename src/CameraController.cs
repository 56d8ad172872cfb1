using UnityEngine;

/// <summary>
/// Камера идёт за шариком вдоль трубы и поворачивается вместе с ним, так что шарик всегда внизу.
/// </summary>
public class CameraController : MonoBehaviour
{
	[SerializeField]
	private float distance = 4f; // Расстояние от шарика до камеры.

	public void Step()
	{
		GameManager gManager = Singleton<GameManager>.Instance;
		transform.position = new Vector3(0, 0, gManager.BallZ + distance);
		transform.localEulerAngles = new Vector3(0, 0, gManager.BallAngle);
	}
}

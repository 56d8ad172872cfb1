using UnityEngine;

/// <summary>
/// Шарик катится по дорожке внутри трубы; его опора (transform.parent) поворачивается вокруг оси трубы.
/// </summary>
public class Ball : MonoBehaviour
{
	[SerializeField]
	private Tube tube; // Ссылка на движок туннеля.
	[SerializeField]
	private float rotateSpeed = 90f; // Скорость поворота, градусов в секунду.

	/// <summary>
	/// Ставит шарик на дорожку части трубы и начинает заезд.
	/// </summary>
	public void Init(Transform part)
	{
		transform.parent.position = new Vector3(0, 0, part.position.z);
		transform.parent.localEulerAngles = new Vector3(0, 0, part.localEulerAngles.z);
		Singleton<GameManager>.Instance.IsLosed = false;
	}

	public void Step()
	{
		GameManager gManager = Singleton<GameManager>.Instance;
		if (gManager.SceneMode != SceneMode.GAME || gManager.IsLosed)
			return;

		// Влево угол убывает, вправо растёт, как у дорожки в GameManager.Next().
		InputManager iManager = Singleton<InputManager>.Instance;
		float dirrection = iManager.Current == Dirrection.LEFT ? -1f : iManager.Current == Dirrection.RIGHT ? 1f : 0f;
		transform.parent.localEulerAngles += new Vector3(0, 0, dirrection * iManager.RotateStrength * rotateSpeed * Time.deltaTime);

		// Шарик съехал с дорожки.
		if (Mathf.Abs(Mathf.DeltaAngle(gManager.BallAngle, tube.PartAt(gManager.BallZ).localEulerAngles.z)) > gManager.settings.alpha)
		{
			gManager.IsLosed = true;
			Singleton<UIManager>.Instance.State = MenuState.GAME_OVER;
		}
	}

	public void SetColor(Color color)
	{
		GetComponent<SpriteRenderer>().color = color;
	}

	public void SetTrail(bool isOn)
	{
		GetComponent<TrailRenderer>().emitting = isOn;
	}

	public void ResetTrail()
	{
		GetComponent<TrailRenderer>().Clear();
	}
}

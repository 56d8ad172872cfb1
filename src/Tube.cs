using UnityEngine;

/// <summary>
/// Части трубы едут вместе со сценой; часть, оставшаяся позади шарика, переносится вперёд.
/// </summary>
public class Tube : MonoBehaviour
{
	public Transform[] parts; // Части трубы, от задней к передней.

	private GameManager GManager => Singleton<GameManager>.Instance;

	/// <summary>
	/// Строит туннель заново.
	/// </summary>
	public void BuildTube()
	{
		for (int i = 0; i < parts.Length; i++)
		{
			GManager.Next(); // Поворачиваем дорожку.
			parts[i].localPosition = new Vector3(0, 0, -i * GManager.settings.step);
			parts[i].localEulerAngles = new Vector3(0, 0, GManager.Angle);
		}
	}

	/// <summary>
	/// Переносит вперёд части, отставшие от шарика дальше, чем на -cutZ.
	/// </summary>
	public void Step()
	{
		while (parts[0].position.z - GManager.BallZ > -GManager.settings.cutZ)
		{
			Transform part = parts[0];
			System.Array.Copy(parts, 1, parts, 0, parts.Length - 1);
			parts[parts.Length - 1] = part;

			GManager.Next(); // Поворачиваем дорожку.
			part.localPosition = parts[parts.Length - 2].localPosition - new Vector3(0, 0, GManager.settings.step);
			part.localEulerAngles = new Vector3(0, 0, GManager.Angle);

			// Каждая пройденная часть приносит очко.
			if (GManager.SceneMode == SceneMode.GAME && !GManager.IsLosed)
				GManager.Score++;
		}
	}

	/// <summary>
	/// Возвращает часть трубы, ближайшую к точке z.
	/// </summary>
	public Transform PartAt(float z)
	{
		Transform nearest = parts[0];
		foreach (Transform part in parts)
			if (Mathf.Abs(part.position.z - z) < Mathf.Abs(nearest.position.z - z))
				nearest = part;
		return nearest;
	}

	/// <summary>
	/// Устанавливает тему кубиков трубы.
	/// </summary>
	public void SetSkin(Sprite skin)
	{
		foreach (Transform part in parts)
			foreach (Transform cube in part)
				cube.GetComponent<SpriteRenderer>().sprite = skin;
	}

	/// <summary>
	/// Устанавливает цвет дорожки.
	/// </summary>
	public void SetRoadColor(Color color)
	{
		foreach (Transform part in parts)
			part.GetComponent<SpriteRenderer>().color = color;
	}
}

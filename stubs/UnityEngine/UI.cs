// Stand-in for Unity's UI and event system: images and labels hold their values; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color { get; set; } = Color.white;
		public Sprite sprite { get; set; }
	}

	public class Text : Component
	{
		public string text { get; set; } = "";
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

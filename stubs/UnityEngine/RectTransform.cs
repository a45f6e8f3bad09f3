// Stand-in for UnityEngine.RectTransform: a Transform with UI layout values kept as data; anchoredPosition is the
// local x/y (anchors at the parent's centre), with no layout computed.
namespace UnityEngine {
	public sealed class RectTransform : Transform {
		internal RectTransform() {
		}

		public Vector2 anchoredPosition {
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
	}
}

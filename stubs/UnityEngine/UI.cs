// Stand-in for Unity's UI components: they keep what the scripts set; nothing is drawn. Not Unity.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool preserveAspect;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class HorizontalLayoutGroup : Behaviour
	{
	}

	public class Mask : Behaviour
	{
		public bool showMaskGraphic = true;
	}
}

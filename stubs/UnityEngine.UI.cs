// Stand-in for Unity's UI: only the members that gamemanager calls.
namespace UnityEngine.UI
{
	public class Text
	{
		public string text = "";
	}

	public class InputField
	{
		public string text = "";
	}
}

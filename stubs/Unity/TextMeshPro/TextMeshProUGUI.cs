// Stand-in for TextMeshPro (TMPro): a label on the UI canvas.
namespace TMPro
{
	public class TextMeshProUGUI : TMP_Text
	{
	}
}

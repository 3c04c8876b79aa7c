// Stand-in for TextMeshPro (TMPro): a label in the world.
namespace TMPro
{
	public class TextMeshPro : TMP_Text
	{
	}
}

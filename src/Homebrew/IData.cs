namespace Homebrew
{
	/// <summary>
	/// Data an actor holds, one object per class.
	/// </summary>
	public interface IData
	{
		void Dispose();
	}
}

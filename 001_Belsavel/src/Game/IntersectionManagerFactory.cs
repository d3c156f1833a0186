/*
 * Lazily creates one shared IntersectionManager on first access to Instance. SetManager replaces
 * that instance, and passing null makes the next access create a new one.
 */
namespace Belsavel.Game  {
public class IntersectionManagerFactory
{
	private static IntersectionManager _manager;

	public static IntersectionManager Instance
	{
		get
		{
			if (_manager == null)
			{
				_manager = new IntersectionManager();
			}
			return _manager;
		}
	}

	public static void SetManager(IntersectionManager manager)
	{
		_manager = manager;
	}

}
}

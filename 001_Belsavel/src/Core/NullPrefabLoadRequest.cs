/*
 * Null-object prefab load request: one shared instance that is never loading and ignores Cancel,
 * with an IsNull extension to recognise it.
 */
namespace Belsavel.Core
{
	public static class IPrefabLoadRequestExtensions
	{
		public static bool IsNull(this IPrefabLoadRequest loadRequest)
		{
			// Compares the exact runtime type, so subclasses are not treated as null; calling it
			// on a null reference throws NullReferenceException.
			return loadRequest.GetType() == typeof(NullPrefabLoadRequest);
		}
	}

	public class NullPrefabLoadRequest : IPrefabLoadRequest
	{
		private static NullPrefabLoadRequest _instance;
		public static NullPrefabLoadRequest Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new NullPrefabLoadRequest();
				}
				return _instance;
			}
		}
		
		public void Cancel()
		{
		}
		
		public bool IsLoading()
		{
			return false;
		}
	}
}

/*
 * At scene start, destroys each GameObject named in one list and deactivates each one named in the
 * other, found through GameObject.Find; names that match nothing are skipped.
 */
using UnityEngine;

namespace Belsavel.Game
{
	public class ArtSceneLoader : MonoBehaviour {

		public string[] gameObjectsToDelete;
		public string[] gameObjectsToDisable;

		private void Start () {
			for (int i = 0; i < gameObjectsToDelete.Length; i++) {
				GameObject goToDelete = GameObject.Find(gameObjectsToDelete[i]);
				if (goToDelete != null) {
					Destroy(goToDelete);
				}
			}
			
			for (int i = 0; i < gameObjectsToDisable.Length; i++) {
				GameObject goToDisable = GameObject.Find(gameObjectsToDisable[i]);
				if (goToDisable != null) {
					goToDisable.SetActive(false);
				}
			}
		}
	}
}

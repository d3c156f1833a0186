/*
 * Hands out and reclaims plain GameObjects through the default object pool under the key in
 * OBJECT_POOL_NAME, making a new object when the pool is empty, and finds objects by a
 * '*'-separated path.
 */
using UnityEngine;

namespace Belsavel.Core.Utils
{
    public class GameObjectUtil
    {
        public static string OBJECT_POOL_NAME = "GameObjectUtil";

        public static GameObject GetGameObject()
        {
          GameObject returnValue = ObjectPoolFactory.GetObjectPool().InstantiateObject(OBJECT_POOL_NAME);
          // An empty pool yields null, so a fresh GameObject is made; pooled ones come back
          // active.
          if (returnValue == null)
          {
              returnValue = new GameObject();
          }
          return returnValue;
        }

        public static GameObject GetGameObjectWithName(string name)
        {
          GameObject returnValue = GetGameObject();
          returnValue.name = name;
          return returnValue;
        }
        
        public static GameObject FindWithWildcard(string path)
        {
            char[] pathPlitter = { '*' }; //Split method takes in a list
            string[] paths = path.Split(pathPlitter);
            // Example: "Canvas*Panel*Button" finds "Canvas" in the scene, then searches for
            // "Panel" below it and "Button" below that; any miss returns null.
            GameObject result = GameObject.Find(paths[0]);
            for (int i = 1; i < paths.Length; ++i)
            {
                if (result == null)
                {
                    return null;
                }
                result = result.FindRecursively(paths[i]);
            }
            return result;
        }
        
        public static void DestroyOrAddToObjectPool(GameObject gameObject)
        {
            if (gameObject == null)
            {
                return;
            }
            
            //Destroying monobehaviours is necessary to avoid runaway coroutines.
            gameObject.DestroyAllMonobehaviours();
            
            //Reset the transform parameters to avoid cloned game objects inheriting them.
            gameObject.transform.position = Vector3.zero;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.rotation = Quaternion.identity;
            gameObject.transform.localRotation = Quaternion.identity;
            
            //Add the object to the object pool and cap it 
            if (ObjectPoolFactory.GetObjectPool().AddObjectAsync(gameObject, OBJECT_POOL_NAME, 100))
            {
                // Renaming here undoes any name set by GetGameObjectWithName.
                gameObject.name = "GameObject";
                gameObject.DestroyAllChildren(false);
            }
            else
            {
                GameObject.Destroy(gameObject);
            }
        }
    }
}

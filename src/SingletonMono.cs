/*
 * Same lookup-or-create singleton as Singleton<T>, with its own static state for each T and no
 * destroy hook. Instance reuses a component already in the scene or builds a persistent
 * GameObject, and after any OnDestroy it returns null for that T.
 */
using UnityEngine;

public class SingletonMono<T> :MonoBehaviour where T:MonoBehaviour
{

    public  static T Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return default(T);
            }

            lock (_lock)
            {
                if(_instance == null)
                {
                    _instance = (T)GameObject.FindObjectOfType(typeof(T));

                    if (FindObjectsOfType(typeof(T)).Length > 1)
                    {
                        return _instance;
                    }

                    // Reached only when no T exists in the scene; the new object is named after
                    // the type and survives scene changes through DontDestroyOnLoad.
                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject();
                        _instance = singleton.AddComponent<T>();
                        singleton.name = "(singleton) "+typeof(T).ToString();
			
                        DontDestroyOnLoad(singleton);
					
                  
                    }
                }

                return _instance;
            }
        }
    }
   
   

    private static object _lock = new object();
    private static bool applicationIsQuitting = false;
    private static T _instance;
    
    
    public void OnDestroy()
    {
        applicationIsQuitting = true;
    }

}

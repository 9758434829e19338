using UnityEngine;

/// <summary>
/// MonoBehaviour base with one shared instance of T: the one already in the scene, else a new
/// persistent object holding one.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (!_instance)
            {
                _instance = FindObjectOfType(typeof(T)) as T;

                if (!_instance)
                {
                    var obj = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(obj);

                    _instance = obj.AddComponent<T>();
                }
            }

            return _instance;
        }
    }
}

/*
 * A MonoBehaviour base giving one instance per type. Instance finds an existing component in the
 * scene, or else adds one to a GameObject named Managers, creating that object if missing. Awake
 * keeps the first instance and runs OnAwake for it, and destroys the GameObject of any later
 * duplicate.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                T i = FindObjectOfType<T>();
                if (i == null)
                {
                    GameObject go = GameObject.Find("Managers");
                    if (go == null)
                    {
                        go = new GameObject("Managers");
                    }
                    // AddComponent runs Awake at once, which stores the instance and runs OnAwake
                    // before this assignment repeats it.
                    instance = go.AddComponent<T>();
                }
                else
                {
                    instance = i;
                }
            }
            return instance;
        }
    }
    private void Awake()
    {
        if (instance == null)
        {
            instance = this as T;
            OnAwake();
        }
        else if (instance == this as T)
        {
            OnAwake();
        }
        else
        {
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Setup hook for subclasses, run only for the kept instance.
    /// </summary>
    protected virtual void OnAwake()
    {

    }
}

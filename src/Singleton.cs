using UnityEngine;

/// <summary>
/// Base of the scripts that live once in the loaded scenes; instance is null when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance
    {
        get
        {
            return FindObjectOfType<T>();
        }
    }
}

/// <summary>
/// 单例基类. Instance is made with new T() on first use and then kept; nothing here drops it.
/// T's constructor must not read Instance itself (it would make another one).
/// </summary>
public class Singleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
                instance = new T();
            return instance;
        }
    }
}

/// <summary>
/// Lazily made single instance, shared by every caller as BaseSingleton&lt;T&gt;.instance or T.instance.
/// </summary>
public class BaseSingleton<T> where T : new()
{
    private static T s_instance;

    public static T instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new T();
            }
            return s_instance;
        }
    }
}

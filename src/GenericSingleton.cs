/// <summary>
/// A plain singleton, built on first access and kept for the rest of the process.
/// </summary>
public class GenericSingleton<T> where T : class, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}

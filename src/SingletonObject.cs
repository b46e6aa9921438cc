/// <summary>One shared instance of T, made on first use.</summary>
public class SingletonObject<T> where T : class, new()
{
    private static T s_instance;

    public static T GetInst()
    {
        if (s_instance == null)
        {
            s_instance = new T();
        }
        return s_instance;
    }
}

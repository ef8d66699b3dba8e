namespace SunX
{
    /// <summary>
    /// One instance of T, made on first access.
    /// </summary>
    public class SXSingleton<T> where T : class, new()
    {
        private static T _instance;

        public static T SP
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }
                return _instance;
            }
        }
    }
}

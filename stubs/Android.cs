// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject). There is no device:
// object results are new bridge objects, strings are empty and anything else is its default.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) { return Result<T>(); }
        public T GetStatic<T>(string fieldName) { return Result<T>(); }
        public T CallStatic<T>(string methodName, params object[] args) { return Result<T>(); }

        static T Result<T>()
        {
            if (typeof(T) == typeof(string))
                return (T)(object)string.Empty;
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
                return (T)(object)new AndroidJavaObject(typeof(T).Name);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

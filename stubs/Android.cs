// Stand-in for Unity's bridge to Android's Java classes: there is no device, so each call is reported
// with what it would send. A value asked of it is named after the class and member it comes from.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args) => Call<AndroidJavaObject>(methodName, args);

        public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);

        public T GetStatic<T>(string fieldName) => Value<T>(className + "." + fieldName);

        T Answer<T>(string methodName, object[] args)
        {
            Engine.Report("android: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")");
            return Value<T>(className + "." + methodName);
        }

        static T Value<T>(string name)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)name;
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name) : default;
        }

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}

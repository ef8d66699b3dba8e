// Stand-in for Unity's bridge to Java (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy): only
// what src calls. A Java class name leads to a class of the fake Java side (stubs/Android), whose
// public methods of the same name answer; a proxy handed to Java is called back by method name.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private readonly object m_Target;
        private readonly Type m_Type;

        /// <summary>
        /// Wraps an object of the fake Java side, or its static side when target is null.
        /// </summary>
        internal AndroidJavaObject(object target, Type type)
        {
            m_Target = target;
            m_Type = type;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Convert<T>(Invoke(methodName, args));
        }

        public void Dispose()
        {
        }

        internal object Invoke(string methodName, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (m_Target == null ? BindingFlags.Static : BindingFlags.Instance);
            foreach (MethodInfo m in m_Type.GetMethods(flags))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    return InvokeMethod(m, m_Target, args);
                }
            }
            throw new MissingMethodException(m_Type.Name, methodName);
        }

        internal T GetStaticMember<T>(string fieldName)
        {
            return Convert<T>(m_Type.GetField(fieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }

        internal static object InvokeMethod(MethodInfo m, object target, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        private static T Convert<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && value != null && !(value is AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(value, value.GetType());
            }
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null, JavaSide.JavaClasses.Find(className))
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Call<T>(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            return GetStaticMember<T>(fieldName);
        }
    }

    /// <summary>
    /// A C# object Java calls through an interface; Invoke runs the public method of that name.
    /// </summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public virtual object Invoke(string methodName, object[] args)
        {
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                if (m.Name == methodName && m.GetParameters().Length == args.Length)
                {
                    return AndroidJavaObject.InvokeMethod(m, this, args);
                }
            }
            throw new MissingMethodException(GetType().Name, methodName);
        }
    }
}

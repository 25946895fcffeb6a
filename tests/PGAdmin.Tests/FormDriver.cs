using System;
using System.Reflection;
using System.Windows.Forms;

namespace PGAdmin.Tests
{
    /// <summary>
    /// Reaches a form's controls and handlers the way the designer wires them: by field name.
    /// </summary>
    public static class FormDriver
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object objTarget, string strName)
        {
            for (Type type = objTarget.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, Flags);
                if (field != null)
                {
                    return (T)field.GetValue(objTarget);
                }
            }
            throw new MissingFieldException(objTarget.GetType().Name, strName);
        }

        public static void Set(object objTarget, string strName, object objValue)
        {
            objTarget.GetType().GetField(strName, Flags).SetValue(objTarget, objValue);
        }

        /// <summary>
        /// Calls a handler (or any method) by name with the given arguments; (null, EventArgs.Empty) when none.
        /// </summary>
        public static object Call(object objTarget, string strMethod, params object[] objArgs)
        {
            if (objArgs.Length == 0)
            {
                objArgs = new object[] { null, EventArgs.Empty };
            }
            foreach (MethodInfo method in objTarget.GetType().GetMethods(Flags))
            {
                if (method.Name == strMethod && method.GetParameters().Length == objArgs.Length)
                {
                    try
                    {
                        return method.Invoke(objTarget, objArgs);
                    }
                    catch (TargetInvocationException ex)
                    {
                        throw ex.InnerException;
                    }
                }
            }
            throw new MissingMethodException(objTarget.GetType().Name, strMethod);
        }
    }
}

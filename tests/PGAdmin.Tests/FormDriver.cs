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

        /// <summary>
        /// Starts the program's main window and chooses a menu item through its click handler;
        /// returns the screen it opened.
        /// </summary>
        public static T Open<T>(out PaymentGateway.PGAdmin.frmMain objMain, string strMenuHandler) where T : Form
        {
            objMain = new PaymentGateway.PGAdmin.frmMain();
            objMain.Show();
            Call(objMain, strMenuHandler);
            Application.DoEvents();
            foreach (Form frmChild in objMain.MdiChildren)
            {
                if (frmChild is T)
                {
                    return (T)frmChild;
                }
            }
            throw new InvalidOperationException(strMenuHandler + " opened no " + typeof(T).Name);
        }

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

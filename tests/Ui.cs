/*
 * Reaches the forms' private controls and handlers through reflection, so tests can read a field,
 * set a static, call a method or fire a click handler. Call unwraps the reflection wrapper so a
 * test sees the method's own exception.
 */
using System;
using System.Reflection;

namespace TerminalFAUtility.Tests
{
    /// <summary>
    /// Reaches the forms' private fields and handlers, as the designer's wiring does.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Public and non-public, instance and static members are all searched by name.
        /// </summary>
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object obj, string name)
        {
            // GetType gives the runtime type, but private fields declared only on a base type are
            // not found this way.
            return (T)obj.GetType().GetField(name, All).GetValue(obj);
        }

        public static void SetStatic(Type type, string name, object value)
        {
            type.GetField(name, All).SetValue(null, value);
        }

        public static object Call(object obj, string name, params object[] args)
        {
            try
            {
                return obj.GetType().GetMethod(name, All).Invoke(obj, args);
            }
            catch (TargetInvocationException e)
            {
                // The inner exception is rethrown so assertions and failures show the handler's
                // own error.
                throw e.InnerException;
            }
        }

        public static void Click(object form, string handler)
        {
            // Handlers take (sender, EventArgs), so a null sender and EventArgs.Empty are passed.
            Call(form, handler, null, EventArgs.Empty);
        }
    }
}

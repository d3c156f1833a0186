using System;

namespace Belsavel.Core
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The type's attribute of type T, inherited ones included; null when it has none.
        /// </summary>
        public static T GetAttribute<T>(this Type type) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(type, typeof(T), true);
        }

        /// <summary>
        /// True when the type, or a base type, implements the interface; the interface itself does
        /// not count as implementing itself.
        /// </summary>
        public static bool ImplementsInterface(this Type type, Type interfaceType)
        {
            return Array.IndexOf(type.GetInterfaces(), interfaceType) >= 0;
        }
    }
}

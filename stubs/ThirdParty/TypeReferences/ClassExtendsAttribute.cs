// Stands in for the ClassTypeReference asset (TypeReferences): the attribute that limits which
// types the inspector offers for a ClassTypeReference field.
using System;

namespace TypeReferences
{
    [AttributeUsage(AttributeTargets.Field)]
    public class ClassExtendsAttribute : Attribute
    {
        /// <summary>
        /// baseType only filters the inspector's list; nothing reads it while the game runs.
        /// </summary>
        public ClassExtendsAttribute(Type baseType)
        {
        }

        public bool IncludeBase { get; set; }
    }
}

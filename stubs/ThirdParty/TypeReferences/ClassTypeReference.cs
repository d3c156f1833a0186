// Stands in for the ClassTypeReference asset (TypeReferences): a type picked in the inspector.
using System;

namespace TypeReferences
{
    public class ClassTypeReference
    {
        /// <summary>
        /// The picked type; null when none is picked. The scene or prefab that holds the field sets it.
        /// </summary>
        public Type Type { get; set; }
    }
}

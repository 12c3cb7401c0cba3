using System.Reflection;
using UnityEngine;

/// <summary>
/// Reports the serialized references of a component that the scene left empty.
/// </summary>
public static class ObjectValidator
{
    public static void Check(Component component)
    {
        // Walks up the class chain and stops at MonoBehaviour, so Unity's own fields are not
        // checked.
        for (System.Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Only what Unity serializes: public fields, or non-public ones marked
                // SerializeField.
                bool serialized = field.IsPublic || field.GetCustomAttribute<SerializeField>() != null;
                if (!serialized || !typeof(Object).IsAssignableFrom(field.FieldType))
                    continue;
                // Comparing as UnityEngine.Object uses Unity's null check, so destroyed references
                // count as unset too.
                if ((field.GetValue(component) as Object) == null)
                    Debug.LogError(component.GetType().Name + "." + field.Name + " is not set");
            }
        }
    }
}

/*
 * Registers its assigned container's constants with the shared lookup during Awake.
 */
using UnityEngine;

public class ConstantContainerInitializer : MonoBehaviour
{
    [SerializeField]
    private ConstantContainer _container;

    private void Awake()
    {
        ConstantContainer.AddSet(_container);
    }
}

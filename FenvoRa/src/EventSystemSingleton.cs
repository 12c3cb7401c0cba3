/*
 * Keeps only the first instance of this component alive across scene loads; any later instance
 * destroys its whole GameObject in Awake.
 */
using UnityEngine;

public class EventSystemSingleton : MonoBehaviour
{
    static private EventSystemSingleton instance;
    void Awake() {
        if (instance) {
            Destroy(this.gameObject);
        } else {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }
    
}

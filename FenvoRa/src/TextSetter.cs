/*
 * Fills the attached Text on start with the localized string for key. It formats the string with
 * the serialized parameters when useFormat is set. It upper-cases the whole result when _toUpper
 * is set, so the parameters are upper-cased too.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextSetter : MonoBehaviour {
    [SerializeField]
    private int                     key;
    private Text                    text;

    [SerializeField]
    private bool                    useFormat;
    [SerializeField]
    private string[]                formatParameters;
    [SerializeField]
    private bool                    _toUpper;
    
    private void Start() {
        if (text == null) text = GetComponent<Text>();

        text.text = useFormat
        ? string.Format(Global.Get(key), formatParameters)
        : Global.Get(key);
            
            
        if(_toUpper) text.text = text.text.ToUpper();
    }
}

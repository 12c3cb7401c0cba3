using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens popups by id: each popup is made once from its prefab (Resources "Popup/" + id) under this
/// object, named after its id, and reused while it lives.
/// </summary>
public class PopupManager : MonoBehaviour
{
    public enum Popup
    {
        popup_attendance_opt,
        popup_dataSelect,
    }

    private const string PREFAB_PATH = "Popup/";

    public List<GameObject> popupList = new List<GameObject>();

    public T Show<T>(Popup id) where T : Component
    {
        string popupName = id.ToString();
        GameObject popupObject = popupList.Find(x => x != null && x.name == popupName);
        if (popupObject == null)
        {
            popupList.RemoveAll(x => x == null);
            T prefab = Resources.Load<T>(PREFAB_PATH + popupName);
            popupObject = Instantiate(prefab, transform).gameObject;
            popupObject.name = popupName;
            popupList.Add(popupObject);
        }

        popupObject.SetActive(true);
        popupObject.transform.SetAsLastSibling();
        return popupObject.GetComponent<T>();
    }

    /// <summary>
    /// Hides the panel named after the id: a popup this manager made, else the scene's object of
    /// that name.
    /// </summary>
    public static void Close(PanelID id)
    {
        string panelName = id.ToString();
        foreach (PopupManager manager in FindObjectsOfType<PopupManager>())
        {
            GameObject popup = manager.popupList.Find(x => x != null && x.name == panelName);
            if (popup != null)
            {
                popup.SetActive(false);
                return;
            }
        }
        GameObject panel = GameObject.Find(panelName);
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }

    /// <summary>
    /// The single message popup opened by screen name; init fills it: title, text, the ok and
    /// cancel actions and labels, the icon and whether the cancel button shows.
    /// </summary>
    public class SinglePop
    {
        public string screenName;

        public SinglePop Open(string name)
        {
            screenName = name;
            return this;
        }

        public void init(string title, string desc, System.Action okAction, System.Action cancelAction, string okText, string cancelText, string iconName, bool showCancel)
        {
            global::Popup.instance.ShowPopup(title, desc, okText, okAction, false, false, showCancel, cancelText, cancelAction);
        }
    }

    public static SinglePop single_pop = new SinglePop();

    /// <summary>
    /// The scene's panel of this type, shown or hidden; null when the scene has none.
    /// </summary>
    public static T GetIngamePanel<T>() where T : Component
    {
        return FindObjectOfType<T>(true);
    }

    /// <summary>
    /// The panel component of an object taken from the pool (a blank prefab gets it added).
    /// </summary>
    public static T GetObjAs<T>(GameObject obj) where T : Component
    {
        T panel = obj.GetComponent<T>();
        if (panel == null)
            panel = obj.AddComponent<T>();
        return panel;
    }

    /// <summary>
    /// Opens the scene's popup of this type (made when missing) with the server's answer.
    /// </summary>
    public static T OpenPopup<T>(string json) where T : Component
    {
        T popup = GetIngamePanel<T>();
        if (popup == null)
            popup = new GameObject(typeof(T).Name).AddComponent<T>();
        popup.gameObject.SetActive(true);
        popup.SendMessage("Open", json);
        return popup;
    }
}

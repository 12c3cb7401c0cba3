using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class MyUtill
{
    public static float AngleGap(Vector2 startDir, Vector2 targetDir)
    {
        return default(float);
    }

    public static Vector2 GetDirectionVector2D(float angle)
    {
        return default(Vector2);
    }

    public static void Log(string text)
    {
        Debug.Log(text);
    }

    /// <summary>
    /// Private helper; only members of this class can call it.
    /// </summary>
    private static int WeightedRandom(List<float> weight)
    {
        return default(int);
    }

    /// <summary>
    /// The parent argument is optional and defaults to null.
    /// </summary>
    public static void ResetTransform(Transform t, Transform parent = null)
    {
    }

    public static void SetImagePivot(Image img)
    {
    }

    /// <summary>
    /// Fades the renderer's alpha to zero over the given time.
    /// </summary>
    public static void MoveAlphaZero(SpriteRenderer sr, float duration)
    {
        DG.Tweening.ShortcutExtensions.DOKill(sr);
        DG.Tweening.DOTweenModuleSprite.DOFade(sr, 0f, duration);
    }

    public static GameObject ChangeParent(this GameObject go, Transform parent)
    {
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Puts the object back on its parent's origin with no rotation and unit scale.
    /// </summary>
    public static GameObject InitLocalTransformation(this GameObject go)
    {
        go.transform.ResetLocalTransformation();
        return go;
    }

    public static GameObject ResetTransformation(this GameObject go)
    {
        go.transform.ResetLocalTransformation();
        return go;
    }

    public static Transform ResetLocalTransformation(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        return t;
    }

    public static T AddComponentIfMiss<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        if (component == null)
            component = go.AddComponent<T>();
        return component;
    }

    public static T GetSafeComponent<T>(this GameObject go) where T : Component
    {
        return go.AddComponentIfMiss<T>();
    }

    /// <summary>
    /// Finds a descendant by name at any depth; null when there is none.
    /// </summary>
    public static GameObject FindChild(this GameObject go, string name)
    {
        foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
        {
            if (child != go.transform && child.name == name)
                return child.gameObject;
        }
        return null;
    }

    public static bool IsMouseOverUGUI(this UnityEngine.EventSystems.PointerEventData pointerInfo)
    {
        return UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject(pointerInfo.pointerId);
    }

    public static Color SetAlpha(this Color color, float alpha)
    {
        color.a = alpha;
        return color;
    }

    /// <summary>
    /// Makes a copy of the loaded prefab and hands it to the callback.
    /// </summary>
    public static void Instantiate(this GameObject prefab, System.Action<GameObject> onInstantiated)
    {
        GameObject result = Object.Instantiate(prefab);
        onInstantiated?.Invoke(result);
    }

    /// <summary>
    /// Writes the table with its schema, so ToDataTable gives back the same rows and columns.
    /// </summary>
    public static byte[] ToByteArray(this System.Data.DataTable dataTable)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            if (string.IsNullOrEmpty(dataTable.TableName))
            {
                dataTable.TableName = "Table";
            }
            dataTable.WriteXml(stream, System.Data.XmlWriteMode.WriteSchema);
            return stream.ToArray();
        }
    }

    public static System.Data.DataTable ToDataTable(this byte[] bytes)
    {
        using (MemoryStream stream = new MemoryStream(bytes))
        {
            System.Data.DataTable dataTable = new System.Data.DataTable();
            dataTable.ReadXml(stream);
            return dataTable;
        }
    }

    public static void LogError(string text, params object[] args)
    {
        Debug.LogError(args == null || args.Length == 0 ? text : string.Format(text, args));
    }

    /// <summary>
    /// Rounds to the nearest int.
    /// </summary>
    public static int ToInt(this float value)
    {
        return Mathf.RoundToInt(value);
    }

    /// <summary>
    /// Sets the object active or not, touching it only when the state changes.
    /// </summary>
    public static void SetActive(GameObject go, bool isActive)
    {
        if (go.activeSelf != isActive)
            go.SetActive(isActive);
    }

    /// <summary>
    /// A large amount in short form: 999 stays "999", 12345 becomes "12.3K", 4500000 "4.5M".
    /// </summary>
    public static string ConvertBigNum(double value)
    {
        string[] units = { "", "K", "M", "B", "T" };
        int unit = 0;
        while (System.Math.Abs(value) >= 1000d && unit < units.Length - 1)
        {
            value /= 1000d;
            unit++;
        }
        return unit == 0 ? value.ToString("0") : value.ToString("0.#") + units[unit];
    }

    /// <summary>
    /// Reports a fault that should not happen to the developers (written to the error log here).
    /// </summary>
    public static void SendBugReporting(string message)
    {
        Debug.LogError("[BugReport] " + message);
    }
    public static void SafeDelete(GameObject go)
    {
        if (go != null)
            Object.Destroy(go);
    }

    public static bool IsZeroOrGreaterInteger(int value)
    {
        return value >= 0;
    }

    /// <summary>
    /// "RRGGBB" or "RRGGBBAA" hex to a colour.
    /// </summary>
    public static Color ToColor(this string hex)
    {
        uint v = System.Convert.ToUInt32(hex.Length == 6 ? hex + "FF" : hex, 16);
        return new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
    }

    /// <summary>
    /// The same colour with its alpha given on the 0-255 scale.
    /// </summary>
    public static Color AlphaOverrideCopy(this Color color, int alpha)
    {
        color.a = alpha / 255f;
        return color;
    }

    public static Vector3 Offset(this Vector3 v, float x = 0f, float y = 0f, float z = 0f)
    {
        return new Vector3(v.x + x, v.y + y, v.z + z);
    }

    public static Vector2 AlterY(this Vector2 v, float y)
    {
        return new Vector2(v.x, y);
    }

    public static void DelayedCall(this MonoBehaviour owner, float delay, System.Action callback)
    {
        DG.Tweening.DOVirtual.DelayedCall(delay, () => callback());
    }

    /// <summary>
    /// Waits the given seconds of game time.
    /// </summary>
    public static System.Collections.IEnumerator CoTimeUpdate(float time)
    {
        for (float t = 0f; t < time; t += Time.deltaTime)
            yield return null;
    }

    public static bool isFishing;

    /// <summary>
    /// The home angler's round; a cast started in an earlier round is dropped.
    /// </summary>
    public static int CurrentRound;

    /// <summary>
    /// The fight now running on the home angler's line.
    /// </summary>
    public static Coroutine fishTalkBoxFight;

    public static void SetFishTalkBox(Coroutine fight)
    {
        fishTalkBoxFight = fight;
    }

    public static void LogBlue(string text)
    {
        Debug.Log("<color=blue>" + text + "</color>");
    }

    /// <summary>
    /// Seconds as "hh:mm:ss".
    /// </summary>
    public static string ConvertTimeFormat(double seconds)
    {
        System.TimeSpan ts = System.TimeSpan.FromSeconds(System.Math.Max(0d, seconds));
        return string.Format("{0:00}:{1:00}:{2:00}", (int)ts.TotalHours, ts.Minutes, ts.Seconds);
    }

    /// <summary>
    /// The home angler's saved catches (per fish id: big catches and whether it is collected) and
    /// the time of the last fishing, kept in PlayerPrefs as JSON.
    /// </summary>
    public static class SaveObject
    {
        public class FishData
        {
            public List<int> Fish_ID = new List<int>();
            public List<int> Fish_Bigfishing = new List<int>();
            public List<bool> Fish_Collection = new List<bool>();
        }

        public class UserData
        {
            public string LastFishingTime;
        }

        public static FishData fish = LCUser.GetJsonClass<FishData>("SaveObject.fish") ?? new FishData();
        public static UserData user = LCUser.GetJsonClass<UserData>("SaveObject.user") ?? new UserData();

        public static void SetFishes(FishData data)
        {
            fish = data;
            FishSave();
        }

        public static void UserSave()
        {
            PlayerPrefs.SetString("SaveObject.user", Newtonsoft.Json.JsonConvert.SerializeObject(user));
        }

        public static void FishSave()
        {
            PlayerPrefs.SetString("SaveObject.fish", Newtonsoft.Json.JsonConvert.SerializeObject(fish));
        }
    }

    /// <summary>
    /// An amount with thousands separators: 12345 becomes "12,345".
    /// </summary>
    public static string ToCurrency(this int value)
    {
        return value.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The UI size profile for this screen: 2 for tall screens (narrower than 9:19), else 1.
    /// </summary>
    public static int OnScaleUp()
    {
        return (float)Screen.width / Screen.height < 9f / 19f ? 2 : 1;
    }

    /// <summary>
    /// The time now for log lines.
    /// </summary>
    public static string GetTime()
    {
        return System.DateTime.Now.ToString("HH:mm:ss.fff");
    }

    /// <summary>
    /// Plays a frame animation on the renderer: the first sprite, then the frames named after it
    /// with "_1", "_2"..., each shown frameTime seconds; loop repeats it until the tween is killed.
    /// </summary>
    public static DG.Tweening.Tween PlayFrameAnimation(this SpriteRenderer renderer, Sprite first, int frameCount, float frameTime, bool loop)
    {
        string baseName = first != null ? first.name : renderer.name;
        DG.Tweening.Sequence sequence = DG.Tweening.DOTween.Sequence();
        for (int i = 0; i < frameCount; i++)
        {
            Sprite frame = i == 0 ? first : Resources.Load<Sprite>(baseName + "_" + i);
            DG.Tweening.TweenSettingsExtensions.AppendCallback(sequence, () => renderer.sprite = frame);
            DG.Tweening.TweenSettingsExtensions.AppendInterval(sequence, frameTime);
        }
        if (loop)
            DG.Tweening.TweenSettingsExtensions.SetLoops(sequence, -1);
        return sequence;
    }

    /// <summary>
    /// Floors with a small tolerance, so float drift like 9.99999 counts as 10.
    /// </summary>
    public static int ApproximateFloorToInt(this float value)
    {
        return Mathf.FloorToInt(value + 0.0001f);
    }

    public static void LogNonFatal(string message)
    {
        Debug.LogWarning(message);
    }

    public static void AddListenerOnce(this UnityEngine.UI.Button.ButtonClickedEvent onClick, UnityEngine.Events.UnityAction call)
    {
        onClick.RemoveListener(call);
        onClick.AddListener(call);
    }

    /// <summary>
    /// The bound a decoration must stay in, shrunk by the given margin on every side.
    /// </summary>
    public static Bounds MakeBoundToDecoColliderData(Bounds bound, int margin)
    {
        return new Bounds(bound.center, bound.size - new Vector3(margin * 2, margin * 2, 0));
    }

    /// <summary>
    /// Where the screen point falls on the collider's bounds, from 0 to 1 on each axis.
    /// </summary>
    public static void ScreenPointToDeco(this EdgeCollider2D collider, Vector2 screenPoint, out AquariumDeco deco, out Vector2 local)
    {
        Vector3 world = Camera.main != null ? Camera.main.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
        Bounds bounds = collider.bounds;
        local = new Vector2(bounds.size.x == 0 ? 0.5f : (world.x - bounds.min.x) / bounds.size.x, bounds.size.y == 0 ? 0.5f : (world.y - bounds.min.y) / bounds.size.y);
        deco = collider.GetComponentInParent<AquariumDeco>();
    }

    public static void SetActive(this Component component, bool value)
    {
        component.gameObject.SetActive(value);
    }

    /// <summary>
    /// Shows only the child with the given name.
    /// </summary>
    public static void SetChildActiveSelf(this GameObject go, string childName)
    {
        foreach (Transform child in go.transform)
        {
            child.gameObject.SetActive(child.name == childName);
        }
    }

    public static string ToLocalizeText(this string key)
    {
        return LocalizationManager.GetText(key);
    }

    // Every transform below this one, depth first.
    public static IEnumerable<Transform> GetchildrenRecursive(this Transform transform)
    {
        foreach (Transform child in transform)
        {
            yield return child;
            foreach (Transform grandChild in child.GetchildrenRecursive())
                yield return grandChild;
        }
    }

    // This object's position as a point of the UI's world.
    public static Vector2 ConvertGameObjectPosToUIWorldPos(this Transform transform, Component ui)
    {
        return ui.transform.InverseTransformPoint(transform.position);
    }

    /// <summary>
    /// The current time as Unix seconds.
    /// </summary>
    public static long Timestamp
    {
        get { return System.DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
    }

    /// <summary>
    /// Runs the action once the condition holds (checked each frame).
    /// </summary>
    public static void DelayExcute(this MonoBehaviour owner, System.Func<bool> condition, System.Action action)
    {
        owner.StartCoroutine(WaitAndExcute(condition, action));
    }

    static System.Collections.IEnumerator WaitAndExcute(System.Func<bool> condition, System.Action action)
    {
        yield return new WaitUntil(condition);
        action();
    }

    public static void SetPositionX(this Transform t, float x)
    {
        Vector3 p = t.position;
        t.position = new Vector3(x, p.y, p.z);
    }

    public static void SetScaleY(this Transform t, float y)
    {
        Vector3 s = t.localScale;
        t.localScale = new Vector3(s.x, y, s.z);
    }

    /// <summary>
    /// ConvertBigNum with a unit after the number.
    /// </summary>
    public static string ConvertBigNum(double value, string unit, bool isShort)
    {
        return (isShort ? ConvertBigNum(value) : ((long)value).ToString()) + unit;
    }

    /// <summary>
    /// A random float from a to b.
    /// </summary>
    public static float Rand(float a, float b)
    {
        return UnityEngine.Random.Range(a, b);
    }

    public static void SetPosition(this Transform t, Axis axis, float value)
    {
        Vector3 position = t.position;
        position[(int)axis] = value;
        t.position = position;
    }
}

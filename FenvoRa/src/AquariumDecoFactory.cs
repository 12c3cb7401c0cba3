/*
 * Builds the aquarium's decoration objects from data and keeps a list of what it built. MakeDecos
 * clears any earlier set, then creates each deco through MakeDeco. MakeDeco instantiates the
 * default prefab when the data has no DecoConfig, and the shared deco prefab otherwise, under
 * _decoRoot. It then loads the data, checks collisions against the aquarium bounds and applies the
 * config's lerp color. SetLerpColor later recolors every non-default deco in the kept list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class AquariumDecoFactory : MonoBehaviour
{
    [SerializeField] private GameObject _decoPrefab;
    [SerializeField] private Transform _decoRoot;
    [SerializeField] private Material _spritecolorShiftMat;
    [SerializeField] private GameObject _defaultDeco;
    private List<AquariumDeco> _decoList;

    public List<AquariumDeco> MakeDecos(List<AquariumDecoData> decoDatas)
    {
        // A second call destroys the decos from the first call before building new ones.
        if (null != _decoList)
            DestroyAllDecos();
        
        _decoList = new List<AquariumDeco>();
        
        decoDatas.ForEach(x =>
        {
            var aquariumDeco = MakeDeco(x);
            _decoList.Add(aquariumDeco);
            // The save form: Vector3 itself would loop on its 'normalized' property.
            var saved = new UserAquariumDecoData { id = x.id };
            saved.SetData(x);
            Debug.Log("TEST! : " + JsonConvert.SerializeObject(saved));
        });
        return _decoList;
    }

    public void DestroyAllDecos()
    {
        _decoList.ForEach(x =>
        {
            Destroy(x.Root);
        });
        
        _decoList.Clear();
        _decoList = null;
    }
    
    public AquariumDeco MakeDeco(AquariumDecoData decoData)
    {
        bool isDefaultDeco = decoData.DecoConfig == null;
        
        var decoObject = Instantiate(
            isDefaultDeco ? _defaultDeco : _decoPrefab, 
            _decoRoot);
        var deco = decoObject.GetComponent<AquariumDeco>();
        deco.SetDecoData(decoData);
        Debug.Log(deco.WorldCenterPosition + ", " + deco.WorldSize);
        deco.TryCheckDecoColliding(MyUtill.MakeBoundToDecoColliderData(AquariumManager.Instance.BoundData, 1), true);
        // This is called by method name after 3 seconds, so renaming that AquariumDeco method
        // breaks the call without a compile error.
        deco.Invoke("HideDecoColliderBoxRender", 3);
        
        if (!isDefaultDeco)
        {
            deco.SetLerpColor(decoData.DecoConfig._lerpColor._color);
        }
        
        return deco;
    }

    internal void SetLerpColor(Color lerpColor)
    {
        _decoList.ForEach(x =>
        {
            if (x.IsDefaultDeco)
                return;
            
            x.SetLerpColor(lerpColor);
        });
    }
}

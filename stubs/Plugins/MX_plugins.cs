// Stand-in for the MX native plugin bridge (no phone here): the bundle id is FENVORA_BUNDLE_ID when set, else Application.identifier.
using System;
using UnityEngine;

public class MX_plugins
{
    private static MX_plugins _instance;
    public static MX_plugins Instance
    {
        get
        {
            if (_instance == null)
                _instance = new MX_plugins();
            return _instance;
        }
    }

    public string GetUnityBundleId()
    {
        return Environment.GetEnvironmentVariable("FENVORA_BUNDLE_ID") ?? Application.identifier;
    }
}

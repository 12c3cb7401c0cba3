/*
 * Static logging helpers. Clear does nothing, while the filter, type, watch and search calls each
 * write one Unity warning. The warning holds the filter name, type name, watched name and value,
 * or search text, followed by the same fixed suffix.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public static class ConsoleProDebug
{
    public static void Clear()
    {
    }
    
    public static void LogToFilter(string inLog, string inFilterName, [Optional] Object inContext)
    {
        Debug.LogWarning("log Filter " + inFilterName + " Send;;$;;;;");
    }
    
    public static void LogAsType(string inLog, string inTypeName, [Optional] Object inContext)
    {
        Debug.LogWarning("log " + inTypeName + " Send;;$;;;;");
    }
    
    public static void Watch(string inName, string inValue)
    {
        // For example, Watch("hp", "3") logs "log Watch hp:3" followed by the shared suffix.
        Debug.LogWarning("log Watch " + inName + ":" + inValue + ";;$;;;;");
    }
    
    public static void Search(string inText)
    {
        Debug.LogWarning("log -Search- " + inText + ";;$;;;;");
    }
}

/*
 * Serializable string key and float value pair, with read-only property aliases.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ConstantKeyValue
{
    public string key;
    public float value;

    public string Key => key;
    public float Float => value;
}

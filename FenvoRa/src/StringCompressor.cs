/*
 * Internal static string helpers; in both, every input returns null.
 */
using System.IO.Compression;
using UnityEngine;

internal static class StringCompressor
{
    public static string CompressString(string text)
    {
        return null;
    }

    public static string DecompressString(string compressedText)
    {
        return null;
    }
}

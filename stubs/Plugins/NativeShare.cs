// Stand-in for the NativeShare plugin (no phone share sheet here): the share is logged.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
    private readonly List<string> files = new List<string>();
    private string subject = "";
    private string title = "";
    private string text = "";

    /// <summary>
    /// Unlike NativeShare, this stub ignores mime.
    /// </summary>
    public NativeShare AddFile(string filePath, string mime = null)
    {
        if (!string.IsNullOrEmpty(filePath)) files.Add(filePath);
        return this;
    }

    public NativeShare SetSubject(string subject)
    {
        this.subject = subject ?? "";
        return this;
    }

    public NativeShare SetTitle(string title)
    {
        this.title = title ?? "";
        return this;
    }

    public NativeShare SetText(string text)
    {
        this.text = text ?? "";
        return this;
    }

    public void Share()
    {
        Debug.Log("[share] title=" + title + " subject=" + subject + " text=" + text + " files=" + string.Join(",", files));
    }
}

/*
 * Shares a screenshot. Capture asks Unity to write shot.png at double resolution. A coroutine on
 * GlobalValue polls for the file under persistentDataPath and, once it appears, opens the native
 * share sheet using the title.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using FenvoRa.SDK.Models;


public static class ShareManager
{
    public static void Share( string title )
    {
		string screenShotName = "shot.png";
		string screenShotPath = Application.persistentDataPath + "/" + screenShotName;

		Capture(screenShotName, () => {
			new NativeShare()
				.AddFile(screenShotPath)
				.SetSubject(title)
				.SetTitle(title)
				.SetText(title)
				.Share();
		});
    }

    static void Capture(string ScreenshotName, Action callback)
    {
        string screenShotPath = Application.persistentDataPath + "/" + ScreenshotName;
        Debug.LogError("Capture : " + screenShotPath);
       
        ScreenCapture.CaptureScreenshot(ScreenshotName, 2);

        // Without a GlobalValue instance nothing runs the poll, so no share happens.
        if (GlobalValue.Instance)
            GlobalValue.Instance.StartCoroutine(DelayedCapture(screenShotPath, ScreenshotName, callback));
    }

    static IEnumerator DelayedCapture(string screenShotPath, string ScreenshotName, Action callback)
    {
        // The file is checked at about 1 s through 5 s; after the fifth miss the loop ends without
        // calling back.
        int requestCnt = 0;

        yield return new WaitForSeconds(1f);

        while (true)
        {
            if (File.Exists(screenShotPath))
            {
                callback.Invoke();
                break;  
            }
            else
            {
                yield return new WaitForSeconds(1f);
                requestCnt++;
            }

            if(requestCnt == 5)
            {
                break;
            }
        }
    }
}

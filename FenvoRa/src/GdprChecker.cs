/*
 * Stores consent in PlayerPrefs. A missing key reads as 0, so AgreedGdpr returns false until
 * SetGdprAsAgreed runs.
 */
using UnityEngine;

public class GdprChecker {
    public static bool AgreedGdpr() 
        => PlayerPrefs.GetInt("gdpr_confirm") == 1;
    public static void SetGdprAsAgreed() 
        => PlayerPrefs.SetInt("gdpr_confirm", 1);
}

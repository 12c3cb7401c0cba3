/*
 * Declares two static string-returning helpers: getLocale, and EncryptString taking text and a
 * password key.
 */
using System;
using System.Security.Cryptography;

namespace FenvoRa.SDK
{
    public static class Utils
    {
        public static String getLocale() { return null; }
        public static string EncryptString(string text, string passwordKey) { return null; }
    }
}

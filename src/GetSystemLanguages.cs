/*
 * Returns the operating system language that Unity reports through Application.systemLanguage.
 */
using UnityEngine;

public static class GetSystemLanguages
{
    public static SystemLanguage GetSystemLanguage()
    {
        return Application.systemLanguage;
    }
}

/*
 * Mutable data holder with no logic; all list fields start null.
 */
using System;
using System.Collections.Generic;

public class AudioData
{
    public string Name;
    public string Type;
    public List<string> Files;

    public List<string> Actions;
    public List<float> Delays;
}

/*
 * Shows a debug overlay with frame rate, a count of scene objects and managed heap size. Update
 * counts frames and, once more than updateInterval seconds of real time have passed, turns the
 * count into an average FPS and samples GC memory in megabytes. Start schedules CheckObjCount to
 * repeat every ReCheckTime seconds, recounting every hierarchy from its root. OnGUI prints the
 * latest stored values on each GUI pass.
 */
using UnityEngine;
using System;

public class FPSDisplay : MonoBehaviour
{
    private double lastInterval;
    private int frames;
    private float currFPS;
    private float totalMemory;
    public float updateInterval = 0.5f;
    private int objCount;
    public float ReCheckTime;
    void Traverse(GameObject obj)
    {
        objCount++;
        foreach (Transform child in obj.transform)
        {
            Traverse(child.gameObject);
        }
    }
    void CheckObjCount()
    {
        objCount = 0;
        object[] objs = FindObjectsOfType(typeof(GameObject));

        foreach (GameObject o in objs)
        {
            // Only parentless objects start a walk, so each child is counted once, through its own
            // root's recursion.
            if (o.transform.parent == null)
                Traverse(o);
        }
    }
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
        InvokeRepeating("CheckObjCount", 0, ReCheckTime);

    }
    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            totalMemory = GC.GetTotalMemory(false) / 1024f / 1024f;
            // Frames divided by the real elapsed window, e.g. 31 frames over 0.52 s gives about
            // 59.62 FPS.
            currFPS = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
    void OnGUI()
    {
        GUILayout.Label("FPS:" + currFPS.ToString("f2"));
        GUILayout.Label("ObjCount:" + objCount);
        GUILayout.Label("Memory:" + totalMemory);
    }
}

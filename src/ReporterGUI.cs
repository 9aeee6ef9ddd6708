/*
 * Forwards OnGUI to the Reporter on this GameObject, which is fetched once in Awake.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour
{

    private Reporter reporter;

    void Awake()
    {
        reporter = gameObject.GetComponent<Reporter>();
    }
    
    void OnGUI()
    {
        reporter.OnGUIDraw();
    }

}

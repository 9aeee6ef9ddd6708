/*
 * Keeps a black-clearing camera alive across scenes. It is drawn first and renders no layers, so
 * only its clear color shows behind other cameras.
 */
using UnityEngine;

public class BackGroundCam : MonoBehaviour
{
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        GetComponent<Camera>().depth = int.MinValue;
        GetComponent<Camera>().clearFlags = CameraClearFlags.SolidColor;
        GetComponent<Camera>().backgroundColor = Color.black;
        GetComponent<Camera>().cullingMask = 0;
    }
}

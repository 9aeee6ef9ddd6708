/*
 * Captures the screen area between two world-space points, as seen by the camera on the same
 * object, and returns it as JPG bytes. Clip stores the screen corners and raises a flag, and the
 * capture runs in the next OnPostRender, after the camera has drawn. Both paths end in ClipDone,
 * which calls the callback and destroys this component, so each capture needs a new one.
 */
using System;
using UnityEngine;


public class Texture2DClipper : MonoBehaviour {
    private Action<byte[]> mCapCallback = null;
    private Vector2 mLeftDown = Vector2.zero;
    private Vector2 mRightUp = Vector2.zero;
    private bool mCap = false;

    public void Clip(Transform _leftDown, Transform _rightUp, Action<byte[]> _doneCallback) {
        mCapCallback = _doneCallback;
        var cameraObj = GetComponent<Camera>();
        if (cameraObj == null) {
            // Without a camera, the callback receives null.
            ClipDone(null);
            return;
        }
        mCap = true;
        mLeftDown = cameraObj.WorldToScreenPoint(_leftDown.position);
        mRightUp = cameraObj.WorldToScreenPoint(_rightUp.position);
    }

    void Awake() {
        mCap = false;
    }

    private void OnPostRender() {
        if (mCap) {
            int width = (int)Mathf.Abs(mRightUp.x - mLeftDown.x);
            int height = (int)Mathf.Abs(mRightUp.y - mLeftDown.y);

            Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
            // ReadPixels starts at the left-down corner, so the size is taken from absolute
            // differences.
            tex.ReadPixels(new Rect(mLeftDown, new Vector2(width, height)), 0, 0, false);

            var bytes = tex.EncodeToJPG();
            Destroy(tex);

            ClipDone(bytes);
        }
    }

    void ClipDone(byte[] _result) {
        if (mCapCallback != null) {
            mCapCallback(_result);
        }
        mCap = false;
        Destroy(this);
    }
}

using UnityEngine;

/// <summary>
/// PhotoTakerUI's photo taking and cropping for a custom head. This build has no camera or
/// picture source, so no photo is ever taken and there is no image to upload.
/// </summary>
public class PhotoTaker : MonoBehaviour
{
    public void Init(HeadIconSelector handler)
    {
    }

    public byte[] GetFinalImageData()
    {
        return null;
    }
}

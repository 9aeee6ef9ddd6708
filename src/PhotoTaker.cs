using UnityEngine;

/// <summary>
/// PhotoTakerUI's photo taking and cropping for a custom head. This build has no camera or
/// picture source, so no photo is ever taken and there is no image to upload. Opened from the
/// lobby (no handler), it shows the head icon choice of PhotoTakerUI, set on the player's head.
/// </summary>
public class PhotoTaker : MonoBehaviour
{
    public void Init(HeadIconSelector handler)
    {
        if (handler != null)
        {
            return;
        }
        string face = User.instance.userData.FacePhoto ?? string.Empty;
        int icon;
        HeadIconSelector.emImageType select = face.StartsWith("head") && int.TryParse(face.Substring(4), out icon) && icon >= 1 && icon <= 6
            ? (HeadIconSelector.emImageType)icon : HeadIconSelector.emImageType.Icon_1;
        GetComponent<HeadIconSelector>().InitSelection(false, select, HeadIconSelector.emSourceType.Unknow);
    }

    public byte[] GetFinalImageData()
    {
        return null;
    }
}

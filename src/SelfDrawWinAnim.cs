using System.Collections;
using UnityEngine;

/// <summary>
/// Self-drawn win effect: the winning tile face up with the self-draw voice, then hidden again.
/// </summary>
public class SelfDrawWinAnim : MonoBehaviour
{
    public TileData tile;

    const float playTime = 2f;

    public IEnumerator Play(int tileID)
    {
        gameObject.SetActive(true);
        tile.TileID = tileID;
        tile.Show(true);
        AudioManager.instance.EffectSound_Play(EffectSound.Vo_Win_Drawn, false, 0f, 0.8f);
        yield return new WaitForSeconds(playTime);
        gameObject.SetActive(false);
    }
}

/*
 * Plays a three-step, 0.6 s swap between the player and NPC markers. First, both move toward the
 * centre and shrink to 0.45 over 0.2 s. Next, the whole object turns to -180 degrees on z.
 * Finally, the markers are re-placed with their own z set to 180, so their net turn is zero, and
 * they move out to end points that, through the rotated parent, roughly match each other's
 * starting positions.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class DondenAnim : MonoBehaviour
{
    public RectTransform playerPos;
    public RectTransform npcPos;

    private void Awake()
    {
    }

    public IEnumerator Play()
    {
        transform.localEulerAngles = new Vector3(0, 0, 0);
        playerPos.localEulerAngles = new Vector3(0, 0, 0);
        npcPos.localEulerAngles = new Vector3(0, 0, 0);
        
        playerPos.localPosition = new Vector3(15, -343);
        npcPos.localPosition = new Vector3(152, 245);

        playerPos.localScale = new Vector3(0.8f, 0.8f, 1);
        npcPos.localScale = new Vector3(0.52f, 0.52f, 1);

        float time = 0.2f;
        var t = playerPos.DOLocalMove(new Vector3(0, -120), time).SetEase(Ease.Linear);
        t = playerPos.DOScale(0.45f, time);
        t = npcPos.DOLocalMove(new Vector3(0, 80), time);
        t = npcPos.DOScale(0.45f, time);

        yield return new WaitForSeconds(time);

        var t2 = transform.DOLocalRotate(new Vector3(0, 0, -180), time);

        yield return new WaitForSeconds(time);
        
        playerPos.localEulerAngles = new Vector3(0, 0, 180);
        playerPos.localPosition = new Vector3(-5, -56.7f);
        npcPos.localEulerAngles = new Vector3(0, 0, 180);
        npcPos.localPosition = new Vector3(-4, 142.7f);
        t = playerPos.DOLocalMove(new Vector3(-149, -245), time);
        t = playerPos.DOScale(0.52f, time);
        // Under the parent's -180 turn, local (-20, 343) lands near (20, -343), close to where the
        // player marker started.
        t = npcPos.DOLocalMove(new Vector3(-20, 343), time);
        t = npcPos.DOScale(0.8f, time);

        yield return new WaitForSeconds(time);
    }
}

/*
 * Replays a group of DOTween animations and aims the move tween at target. Update calls Play
 * whenever X is pressed.
 */
using UnityEngine;
using DG.Tweening;

public class FarmBonusSymbol : MonoBehaviour {
    public DOTweenAnimation[] animations;
    public DOTweenAnimation move;
    public DOTweenAnimation rotate;
    public Transform target;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.X)) {
            Play();
        }
    }

    public void Play() {
        foreach (var animation in animations) {
            animation.DORewind();
        }

        // The tween is rebuilt after the end transform is set, so a changed target takes effect.
        move.endValueTransform = target;
        move.CreateTween();

        foreach (var animation in animations) {
            animation.DOPlay();
        }
    }
}

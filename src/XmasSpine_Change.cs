/*
 * Fires the Animator trigger named after nowStatus each time the object is enabled; the trigger
 * name must match the enum member name exactly.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class XmasSpine_Change : MonoBehaviour {




    public Animator animator;
    public Xmas_Change_Status nowStatus;

    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    void OnEnable() {
        PlayAnimation();
    }

    void OnDisable() {

    }

    public void PlayAnimation() {
        animator.SetTrigger(nowStatus.ToString());
    }
}

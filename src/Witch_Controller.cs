using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The MAGIC witch: her animations, the wand and the bonus summon; her attack clips' event (DoAction) at the hit shakes.
/// </summary>
public class Witch_Controller : MonoBehaviour
{
    public static Witch_Controller Instance { get; private set; }

    public Animator anim;
    public RawImage renderTexture;
    public GameObject wand;
    public Magic_Aluren aluren;
    public float magicTime = 3f;
    public Action shake;

    private void Awake()
    {
        Instance = this;
    }

    public void PlayAnim(string name)
    {
        anim.Play(name);
    }

    public void Shake()
    {
        shake?.Invoke();
    }

    /// <summary>The event of a clip at its hit; only the attacks (attack01 to attack03) hit.</summary>
    public void DoAction()
    {
        AnimatorStateInfo state = anim.GetCurrentAnimatorStateInfo(0);
        if (state.IsName("attack01") || state.IsName("attack02") || state.IsName("attack03"))
        {
            Shake();
        }
    }

    public void SummonWand()
    {
        wand.SetActive(true);
        anim.Play("SummonWand");
    }

    public void RecoveryWand()
    {
        anim.Play("RecoveryWand");
        wand.SetActive(false);
    }

    public IEnumerator Magic(Magic_Aluren.BounsType type)
    {
        anim.Play("magic");
        aluren.Play(type);
        yield return new WaitForSeconds(magicTime);
        aluren.gameObject.SetActive(false);
        anim.Play("Idle_magic");
    }
}

using UnityEngine;

/// <summary>
/// The witch's familiar, which shows the bonus the witch summons.
/// </summary>
public class Magic_Aluren : MonoBehaviour
{
    public enum BounsType
    {
        水晶球,
        魔鍋,
        密室
    }

    public Animator anim;

    public void Play(BounsType type)
    {
        gameObject.SetActive(true);
        anim.Play(type.ToString());
    }
}

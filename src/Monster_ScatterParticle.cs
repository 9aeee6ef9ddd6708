/*
 * Sends the Hit trigger to every rock animator in the list.
 */
using UnityEngine;

public class Monster_ScatterParticle : MonoBehaviour
{
    public Animator[] Rocks;

    public void Hit()
    {
        for (int i = 0; i < Rocks.Length; i++)
        {
            Rocks[i].SetTrigger("Hit");
        }
    }
}

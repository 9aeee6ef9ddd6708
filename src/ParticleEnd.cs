/*
 * Each enable schedules deactivation after the ParticleSystem's main duration via InvokeCoroutine.
 */
using UnityEngine;

public class ParticleEnd : MonoBehaviour
{
    private void OnEnable()
    {
        new InvokeCoroutine(this,GetComponent<ParticleSystem>().main.duration, () => 
        {
            gameObject.SetActive(false);
        });
    }
}

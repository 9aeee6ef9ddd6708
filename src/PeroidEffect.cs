/*
 * Replays the attached ParticleSystem and/or Animation at random intervals between timeMin and
 * timeMax seconds. peroidTime starts at zero, so the first play happens on the first frame.
 */
using UnityEngine;

public class PeroidEffect : MonoBehaviour {

    public float timeMax = 10f;
    public float timeMin = 5f;

    float peroidTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        peroidTime -= Time.deltaTime;

        if(peroidTime <= 0)
        {
            PlayEffect();
        }
	}

    void PlayEffect()
    {
        // The next countdown is drawn before playing.
        peroidTime = Random.Range(timeMin, timeMax);

        if (this.gameObject.GetComponent<ParticleSystem>() != null)
        {
            this.gameObject.GetComponent<ParticleSystem>().Play();
        }

        if (this.gameObject.GetComponent<Animation>() != null)
        {
            ((Animation)this.gameObject.GetComponent<Animation>()).Play();
        }
    }
}
;

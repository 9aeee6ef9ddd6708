using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float LifeTime;
    private float DestroyTime;
    public bool Delay_switch = true;
    // Start is called before the first frame update
    void Start()
    {
        DestroyTime = Time.time + LifeTime;
    }

    private void Update()
    {
        // Delay_switch can be cleared to hold the object past its lifetime; removal resumes once
        // it is set again.
        if (Time.time > DestroyTime && Delay_switch)
        {
            Destroy(gameObject);
        }
    }
}

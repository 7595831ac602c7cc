/*
 * Sweeps animator layer 1's weight back and forth between 0 and 1, each sweep taking 1/0.7, about
 * 1.43 seconds.
 */
using UnityEngine;

public class LayerMaskExampleScript : MonoBehaviour
{
    Animator animator;
    public float weight;
    public float startTime;
    public float timer;
    public bool timerBool = true;

    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {

        // Reaching either end restarts the timer and flips direction; Lerp clamps, so weight lands
        // exactly on 1 or 0.
        if (weight == 1 && timerBool == true)
        {
            startTime = Time.time;
            timerBool = false;
        }
        else if (weight == 0 && timerBool == false)
        {
            startTime = Time.time;
            timerBool = true;
        }

        timer = (Time.time - startTime) * 0.7f;


        if (timerBool == true)
            weight = Mathf.Lerp(0, 1, timer);
        else
            weight = Mathf.Lerp(1, 0, timer);


        animator.SetLayerWeight(1, weight);
    }
}

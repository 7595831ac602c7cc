using UnityEngine;
using UnityEngine.AI;

public class Basic_anim : MonoBehaviour
{
    [System.Serializable]
    public class Direction_vector
    {
    }

    public int iam;
    public bool bot;
    public int life;
    public int Energie;
    public NavMeshAgent nav;

    void Awake()
    {
        nav = GetComponent<NavMeshAgent>();
    }

    // Repeated every 30 s while playing: each time one point of Energie is spent.
    public void Food()
    {
        Energie--;
    }
}

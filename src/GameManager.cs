using System.Collections.Generic;
using UnityEngine;

// Keeps the player's choices between levels.
public class GameManager : MonoBehaviour
{
    [System.Serializable]
    public class choice
    {
        public GameObject iam;
    }

    public static GameManager me { get; private set; }

    public List<choice> car;
    public List<choice> perso;
    public int incar;
    public int inperso;
    public int inlevel;
    // Progress of each level.
    public int[] lvl;
    public int money;

    void Awake()
    {
        me = this;
    }
}

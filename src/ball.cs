using UnityEngine;

public class ball : MonoBehaviour
{
    // The player who carries the ball.
    public GameObject obj;
}

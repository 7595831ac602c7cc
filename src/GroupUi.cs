using UnityEngine;

// The life display.
public class GroupUi : MonoBehaviour
{
    // Shows the first n child icons and hides the rest.
    public void change(int n)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(i < n);
        }
    }
}

/*
 * Registers itself as the static me on Awake, counts drops in loot and activates panel in TryOpen.
 */
using UnityEngine;

// The inventory.
public class invo : MonoBehaviour
{
    public static invo me { get; private set; }

    public GameObject panel;
    public int loot;

    void Awake()
    {
        me = this;
    }

    public void drop_loot()
    {
        loot++;
    }

    public void TryOpen()
    {
        panel.SetActive(true);
    }
}

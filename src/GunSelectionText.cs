using UnityEngine;

public class GunSelectionText : MonoBehaviour
{

    public GunSelectionText()
    {
    }

    void Start()
    {
    }

    void Update()
    {
    }
}

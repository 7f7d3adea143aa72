/*
 * Saves every other component on this object at Start. When the Return key is pressed, it disables
 * each of them that is a MonoBehaviour.
 */
using UnityEngine;
using System.Collections.Generic;

public class HelliEffect : MonoBehaviour
{

    public List<Component> components;

    // Use this for initialization
    void Start()
    {
        components = new List<Component>();
        foreach (Component c in GetComponents<Component>())
        {
            if (c != this)
            {
                components.Add(c);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("return"))
        {
            foreach (Component c in components)
            {
                // A Transform cannot be disabled, so it is logged and skipped. Other
                // non-MonoBehaviour components are skipped by the cast below.
                if (c.GetType() == typeof(Transform))
                {
                    Debug.Log("Transform is here");
                    continue;
                }
                MonoBehaviour cs = c as MonoBehaviour;
                if (cs == null) continue;
                cs.enabled = false;
                Debug.Log(cs.name);
            }
        }
    }
}

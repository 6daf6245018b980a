/*
 * Cycles the attached renderer's shared material through materials, switching every changeInterval
 * seconds.
 */
using UnityEngine;

public class ExampleClass : MonoBehaviour {

    public Material[] materials;
    public Renderer rend;
    public float changeInterval = 0.33F;

    void Start()
    {
        rend = GetComponent<Renderer>();
		rend.enabled = true;
    }

    void Update()
    {
        if (materials.Length == 0)
            return;
        // Example: Time.time 1.0 over 0.33 floors to 3, and modulo three materials picks index 0.
        int index = Mathf.FloorToInt(Time.time / changeInterval);
        index = index % materials.Length;
        rend.sharedMaterial = materials[index];
    }
}

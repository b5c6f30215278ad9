using UnityEngine;

public class logo_ : MonoBehaviour
{
    private float delta_rotate;
    private float rotate_value;
    private float time;

    // Start is called before the first frame update
    void Start()
    {
        delta_rotate = 0.05f;
        rotate_value = 0.0f;
        time = 0;
    }

    // Update is called once per frame
    void Update()
    {
        time += 0.01f;
        // Summing 0.05 * cos(time) in steps of 0.01 gives about 5 * sin(time). The logo swings
        // between -5 and +5 degrees about every 628 frames.
        rotate_value += delta_rotate * Mathf.Cos(time);
        gameObject.transform.localRotation = Quaternion.Euler(0, 0, rotate_value);
    }
}

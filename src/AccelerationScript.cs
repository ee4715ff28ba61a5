/*
 * Slides the object sideways by device tilt. Each frame it moves along local x by
 * Input.acceleration.x times speed and deltaTime, with the sign flipped when neg is set, then pins
 * world x inside minimum..maximum.
 */
using UnityEngine;

public class AccelerationScript : MonoBehaviour
{
    [SerializeField] private float maximum;
    [SerializeField] private float minimum;
    [SerializeField] private bool neg;

    public float speed = 0.005f;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("Yield");
    }

    // Update is called once per frame
    void Update()
    {
        if (neg)
        {
            transform.Translate(-Input.acceleration.x * speed * Time.deltaTime, 0, 0);
        }
        else
        {
            transform.Translate(Input.acceleration.x * speed * Time.deltaTime, 0, 0);
        }

        // The clamp runs after the move, so the new position is corrected in the same frame.
        // Clamping also resets z to 0. If minimum exceeds maximum, the second check runs last and
        // minimum wins.
        if (transform.position.x > maximum)
        {
            gameObject.transform.position = new Vector3(maximum, gameObject.transform.position.y, 0f);

        }
        if (transform.position.x < minimum)
        {
            gameObject.transform.position = new Vector3(minimum, gameObject.transform.position.y, 0f);

        }
    }
}

using UnityEngine;

public class Mover : MonoBehaviour
{
    /*
     Movimiento para plataforma móvil
    */
    public float speed;
    Vector3 MovingDirection = Vector3.up;


    void FixedUpdate()
    {
        // Moves straight up or down at speed units per second, one fixed step at a time.
        transform.Translate(MovingDirection * Time.fixedDeltaTime * speed);
        // Reverses above 3 and below 0.5, so the platform bounces between those heights.
        if (transform.position.y > 3f)
        {
            MovingDirection = Vector3.down;
        }
        else if (transform.position.y < 0.5f)
        {
            MovingDirection = Vector3.up;
        }
    }
}

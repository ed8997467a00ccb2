using UnityEngine;

/// <summary>
/// Follows the ball along x only, clamped to the pitch limits; y and z stay fixed.
/// </summary>
public class moverCamara : MonoBehaviour
{
   
    public GameObject balon;//que persona obtiene la pelota
    public Vector2 minCamPos, maxCamPos;//limites de la pantalla
    public float smoothTime;//tiempo que tarda la camara en llegar del final de un lado al otro
    private Vector2 velocity;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // velocity carries SmoothDamp state between calls; smoothTime is roughly the time taken to
        // catch up with the ball.
        float posX = Mathf.SmoothDamp(transform.position.x, balon.transform.position.x, ref velocity.x, smoothTime);//cálculo para mover la camara siguiendo al balon
        // After clamping, the camera stops at minCamPos.x or maxCamPos.x even when the ball goes
        // further.
        transform.position = new Vector3(Mathf.Clamp(posX, minCamPos.x, maxCamPos.x), transform.position.y, transform.position.z);
    }
}

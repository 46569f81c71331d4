using UnityEngine;

public class ParalaxScrolling : MonoBehaviour
{
    // Start is called before the first frame update
    public Camera cam;
    private Vector3 startposition;
    public float multiplier = 1.0f;
    void Start()
    {
        startposition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // orthographicSize*aspect is half the view width; multiplier 1 follows the camera, 0 stays
        // put.
        transform.position = startposition + new Vector3(multiplier*cam.transform.position.x - cam.orthographicSize*(cam.aspect), 0.0f, 0.0f);
    }
}

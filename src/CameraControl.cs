using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public float minX = -6f;
    public float maxX = 6f;
    public float speed = 10f;

    public GameObject arrowLeft;
    public GameObject arrowRight;

    public float panBorderThickness = 10f; //percentage of screen widht
    public float wagonWidth;
    bool autoScrolling = false;

    Vector3 lerpPos;
    Vector3 lerpTarget;
    float t;

    // Start is called before the first frame update
    void Start()
    {
        // Converts the percentage into pixels once; e.g. 10 on a 1920-wide screen gives 192
        // pixels.
        panBorderThickness = Screen.width * panBorderThickness/100;
    }

    // Update is called once per frame
    void Update()
    {
        if (autoScrolling)
        {
            transform.position = Vector3.Lerp(lerpPos, lerpTarget, t);
            // t grows by seconds, so the scroll takes about one second whatever the distance.
            t += Time.deltaTime;

            // Finishes once the second is up; only rightward moves occur, since the bounds only
            // grow, so the zero move below clamps a rounding step short onto the target, minX.
            if (t >= 1f)
            {
                autoScrolling = false;
                t = 0f;
                // A zero move reapplies the clamp and refreshes both arrows.
                ControlledMovement(0);
            }
        }
        else
        {
            if (Input.mousePosition.x < panBorderThickness)
            { ControlledMovement(-speed); }
            if (Input.mousePosition.x >= Screen.width - panBorderThickness)
            { ControlledMovement(speed); }
        }
    }

    private void ControlledMovement(float move)
    {
        Vector3 pos = transform.position + Vector3.right * move * Time.deltaTime;

        if (pos.x >= maxX)
        { pos.x = maxX; arrowRight.SetActive(false); }
        else { arrowRight.SetActive(true); }

        if (pos.x <= minX)
        { pos.x = minX; arrowLeft.SetActive(false); }
        else { arrowLeft.SetActive(true); }

        transform.position = pos;
    }

    public void MoveToNextWagon()
    {
        // Both bounds shift one wagon, so the camera can never pan back into earlier wagons.
        minX += wagonWidth;
        maxX += wagonWidth;
        autoScrolling = true;
        lerpPos = transform.position;
        lerpTarget = new Vector3(minX, lerpPos.y, lerpPos.z);
    }
}

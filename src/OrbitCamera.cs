using UnityEngine;

// The orbit camera: circles its target at a distance, its vertical angle kept between yMinLimit and yMaxLimit.
public class OrbitCamera : MonoBehaviour {

    public Transform target;
    public float distance = 10f;
    public float rotateSpeed = 20f; // degrees a second while autoRotateOn
    public float yMinLimit = 20f;
    public float yMaxLimit = 45f;
    public bool autoRotateOn;
    public float x; // horizontal angle
    public float y; // vertical angle

    void LateUpdate() {

        if (autoRotateOn)
            x += rotateSpeed * Time.deltaTime;

        y = Mathf.Clamp(y, yMinLimit, yMaxLimit);

        Quaternion rotation = Quaternion.Euler(y, x, 0);
        transform.rotation = rotation;
        transform.position = rotation * new Vector3(0, 0, -distance) + target.position;
    }
}

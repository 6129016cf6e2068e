/*
 * Billboard component that, every frame and also in edit mode, turns the object to line up with
 * the main camera's view, taking its up direction from the camera's rotation applied to the chosen
 * axis.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraFacing : MonoBehaviour {
    public enum Axis { up, down, left, right, forward, back }

    private Camera referenceCamera;
    public bool reverseFace = false;
    public Axis axis = Axis.up;

    public Vector3 GetAxis(Axis refAxis) {
        switch (refAxis) {
            case Axis.down: return Vector3.down;
            case Axis.forward: return Vector3.forward;
            case Axis.back: return Vector3.back;
            case Axis.left: return Vector3.left;
            case Axis.right: return Vector3.right;
        }
        return Vector3.up;
    }

    // Use this for initialization
    void Awake() {
        if (!referenceCamera) {
            referenceCamera = Camera.main;
        }
    }

    // Update is called once per frame
    void Update() {
        // With reverseFace false the look target is one unit along the camera's back direction, so
        // the object's forward points opposite the camera's forward.
        Vector3 targetPos = transform.position +
            referenceCamera.transform.rotation * (reverseFace ? Vector3.forward : Vector3.back);
        Vector3 targetOrientation = referenceCamera.transform.rotation * GetAxis(axis);

        transform.LookAt(targetPos, targetOrientation);
    }
}

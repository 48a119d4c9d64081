// ====================================================================== //
// FollowTarget assigns position and rotation in order to make a perfect //
// copy of a place in 3D space.                                          //
// ====================================================================== //
using UnityEngine;

/// <summary>
/// Copies another transform's world position and rotation every frame without being its child.
/// </summary>
public class FollowTarget : MonoBehaviour  {
    private Transform target;
	
	// initialization code
    public void Start() {
		target = transform.parent.gameObject.transform;
	    if (transform.parent != null) {
            // Leaving the hierarchy stops inherited transforms; Update then copies the stored
            // target directly.
            transform.parent = null;
        }
    }
    
	// Update position and rotation each frame
	void Update () {
		// Position and rotation are both copied, so the object matches the target in place and
		// orientation.
		transform.position = target.position;
        transform.rotation = target.rotation;
	}
}

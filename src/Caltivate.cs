/*
 * Lays a strip of ground marks behind a wheel while it drives through a "Field1" trigger, and
 * counts the "Caltivated" objects it leaves. The component starts disabled. OnTriggerEnter turns
 * it on once GamePlay.caltivatoreAttached is set, and clears meshCreated on entering the field,
 * which makes LateUpdate call SkidMesh every frame. Leaving the field sets meshCreated again, and
 * LateUpdate then resets skidding so the next pass starts a new strip. Each "Caltivated" object it
 * leaves is destroyed, and the running total goes to GamePlay.checkGameStatus.
 */
using UnityEngine;
public class Caltivate : MonoBehaviour
{
    GamePlay player_State;
    bool meshCreated;
    public Material skidMaterial;
    public float markWidth;
    int skidding;
    public WheelHit hit;
    public WheelCollider wheelCollid;
    /// <summary>
    /// Holds the far edge (vertices 2 and 3) of the last segment, so the next segment starts
    /// exactly where the last one ended.
    /// </summary>
    Vector3[] lastPos = new Vector3[2];
    int totalCount=0;

    void Start()
    {
        meshCreated = true;
        totalCount = 0;
        // Disabled at start so LateUpdate does nothing until a trigger turns the component on.
        // Unity still sends trigger messages to a disabled component, which lets the handlers
        // below enable it.
        transform.GetComponent<Caltivate>().enabled = false;
    }

    void LateUpdate()
    {
      
        // meshCreated is false only while inside Field1. Resetting skidding outside the field
        // makes the next SkidMesh call begin a fresh strip instead of joining the old one.
        if (!meshCreated)
            SkidMesh();
        else
            skidding = 0;  
    }

    public void OnTriggerEnter(Collider collider)
    {
        if (player_State == null)
        {
            // The GamePlay lookup happens on the first trigger entry. OnTriggerExit relies on it
            // being set by then.
            player_State = (GamePlay)FindObjectOfType(typeof(GamePlay));
        }
        if (GamePlay.caltivatoreAttached)
            transform.GetComponent<Caltivate>().enabled = true;
        Debug.Log(transform.GetComponent<Caltivate>().enabled);
        // Drawing starts only when the tractor enters Field1 with the attachment on and no strip
        // already being drawn.
        if (collider.gameObject.tag == "Field1" && meshCreated && GamePlay.caltivatoreAttached)
        {
            meshCreated = false;
           
           
           
        }
    }

    public void OnTriggerExit(Collider collider)
    {
        if(!GamePlay.caltivatoreAttached) return;
        if(!transform.GetComponent<Caltivate>().enabled)
            transform.GetComponent<Caltivate>().enabled = true;
        if (collider.gameObject.tag == "Field1" && !meshCreated)
        {
            meshCreated = true;
        }
        // Every "Caltivated" object left behind adds one to the count and is removed, so it cannot
        // be counted twice.
        if (collider.gameObject.tag == "Caltivated")
        {
            totalCount++;
            Destroy(collider.gameObject);
            Debug.Log(totalCount);
            player_State.checkGameStatus(totalCount);
        }
    }

    void SkidMesh()
    {
        // Fills hit with the wheel's current ground contact, and hit.point becomes the origin of
        // the new edge.
        wheelCollid.GetGroundHit(out hit);
        GameObject Mark = new GameObject("Mark");
        MeshFilter markFilter = Mark.AddComponent<MeshFilter>();
        MeshRenderer markRenderer = Mark.AddComponent<MeshRenderer>();
        Mesh markMesh = new Mesh();
        Vector3[] vertices = new Vector3[4];
        // Both triangles are listed in both windings (0,1,2 and 0,2,1; 0,2,3 and 0,3,2), so the
        // quad renders from either side.
        int[] triangles = { 0, 1, 2, 0, 2, 3, 0, 3, 2, 0, 2, 1 };
        // The first frame of a strip makes a zero-area quad: vertices 0 and 3 coincide, as do 1
        // and 2. It only seeds lastPos.
        if (skidding == 0)
        {
            // Local offsets are rotated by the object's own orientation, so the edge runs sideways
            // from markWidth to -5 across the current heading.
            vertices[0] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(markWidth, 0.01f, 0f);
            vertices[1] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(-5f, 0.01f, 0f);
            vertices[2] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(-5f, 0.01f, 0f);
            vertices[3] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(markWidth, 0.01f, 0f);
            lastPos[0] = vertices[2];
            lastPos[1] = vertices[3];
            skidding = 1;
        }
        else
        {
            // The previous edge is reused in swapped order, so vertices 0 and 3 stay on the
            // markWidth side and 1 and 2 on the negative side, keeping the quad untwisted.
            vertices[1] = lastPos[0];
            vertices[0] = lastPos[1];
            vertices[2] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(-1.8f, 0.1f, 0f);
            vertices[3] = hit.point + Quaternion.Euler(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z) * new Vector3(markWidth, .06f, 0f);
            lastPos[0] = vertices[2];
            lastPos[1] = vertices[3];

        }

        markMesh.vertices = vertices;
        markMesh.triangles = triangles;
        markMesh.RecalculateNormals();

        // The u coordinate runs across the mark (1 on the markWidth side, 0 on the other). The v
        // coordinate runs from the previous edge (0) to the current one (1), stretching the
        // texture once over each segment.
        Vector2[] uvs = new Vector2[4];
        uvs[0] = new Vector2(1f, 0f);
        uvs[1] = new Vector2(0f, 0f);
        uvs[2] = new Vector2(0f, 1f);
        uvs[3] = new Vector2(1f, 1f);
        markMesh.uv = uvs;

        markFilter.mesh = markMesh;

        // Each frame adds one more "Mark" object with its own mesh.
        Mark.GetComponent<Renderer>().material = skidMaterial;
    }
}

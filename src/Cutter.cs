using UnityEngine;

public class Cutter : MonoBehaviour
{
    public int speed;
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.right * Time.deltaTime * speed);
    }
}

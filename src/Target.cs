/*
 * Moves this object to the world point under the mouse each frame. The cursor position is kept 16
 * pixels away from the left and right edges and 32 pixels away from the top and bottom edges.
 */
using UnityEngine;

public class Target : MonoBehaviour {
  public Vector3 position;
  Vector3 screenToWorldPointPosition;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

    position = Input.mousePosition;

    if(position.x <= 16)
    {
      position.x = 16;
    }
    // For example, on an 800-pixel-wide screen a mouse x of 795 becomes 784.
    if(position.x >= Screen.width - 16)
    {
      position.x = Screen.width - 16;
    }

    if(position.y >= Screen.height - 32)
    {
      position.y = Screen.height - 32;
    }
    if(position.y <= 32)
    {
      position.y = 32; 
    }
    // For ScreenToWorldPoint, z is the distance from the main camera, so the marker sits 10 units
    // in front of the camera.
    position.z = 10f;   

    screenToWorldPointPosition = Camera.main.ScreenToWorldPoint(position);

    gameObject.transform.position = screenToWorldPointPosition;
	}
}

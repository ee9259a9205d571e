/*
 * Toggles a camera zoom. Zooming in enables the attached Animation and replays it from the start.
 * Zooming out disables it and snaps the transform back to the pose captured in Start. A call that
 * asks for the current state returns at once.
 */
using UnityEngine;

public class CharacterCustomizationZoom : MonoBehaviour {
	
	Camera _camera;
	Animation _animation;
	
	Vector3 startPosition;
	Quaternion startRotation;
	
	bool zoomIn = false;
	
	float rectX;
	float rectY;
	float rectW;
	float rectH;

	// Use this for initialization
	void Start () {
		_camera = camera;
		_animation = animation;
		startPosition = transform.position;
		startRotation = transform.rotation;
	}
	
	public void zoom(bool zoomIn)
    {
		if(zoomIn == this.zoomIn)
		{
			return;
		}
		
		this.zoomIn = zoomIn;
		
        // Disabling the Animation on zoom-out stops it from moving the transform again after the
        // start pose is restored.
        _animation.enabled = zoomIn;

        if (zoomIn)
        {
            animation.Rewind();   
            animation.Play();
        }
        else
        {
            transform.position = startPosition;
            transform.rotation = startRotation;
        }
    }
	
}

using UnityEngine;
using Valvador.Common;

public class ChangeCustomColor : MonoBehaviour {
	public int minimumQualityToChange; // if QualityLevel is smaller then this objects shouldn't be replaced
	public Material newMaterial;
	public Renderer _renderer;
	
	/// <summary>
	/// Zero or below always applies the material. An assigned _renderer takes priority over this
	/// object's own renderer.
	/// </summary>
	void Start() {
		// Check if quality level is greater or equal then current quality
		if(minimumQualityToChange > 0 && QualityController.Instance.QualityLevel < minimumQualityToChange)
			return;
		
		// Set the color if possible
		if(_renderer != null)
			_renderer.material = newMaterial;
		else if(renderer != null)				
			renderer.material = newMaterial;
	}
}

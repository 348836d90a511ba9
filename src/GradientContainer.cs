using UnityEngine;

/// <summary>
/// Holds one Gradient set in the inspector; Start does nothing.
/// </summary>
public class GradientContainer : MonoBehaviour {

    public Gradient ColorGradient;

	void Start () {
		
	}
	
	
}

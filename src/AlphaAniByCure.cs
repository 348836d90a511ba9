using UnityEngine;

public class AlphaAniByCure : MonoBehaviour {

  public AnimationCurve AlphaCure;
  public float AplhaTime;

  Renderer renderer;

  float timer;

	// Use this for initialization
	void Awake () {
    renderer = GetComponent<Renderer>();
	}
	
  void OnEnable()
  {
    timer = 0f;
  }
	// Update is called once per frame
	public void Update () {
    timer += Time.deltaTime;
    // After AplhaTime the last sampled alpha stays; the curve's end value is never applied
    // exactly.
    if (timer < AplhaTime)
    {
      renderer.material.SetFloat("_Alpha", AlphaCure.Evaluate(timer / AplhaTime));
    }
	}

}

/*
 * Sets the shader float named AlphaParaName on the renderer's material from RimCurve over
 * TotalTime seconds, starting at the curve's value at 0; StartFade replaces TotalTime.
 */
using UnityEngine;

public class RimAniCurve : MonoBehaviour {

	public AnimationCurve RimCurve;
    public Renderer Renderer;
    public float TotalTime;
    float usedTime;


    public string AlphaParaName = "_AllPower";

    void OnEnable()
    {
        usedTime = 0;
        if (!Renderer)
            Renderer = GetComponent<Renderer>();
        // material, unlike sharedMaterial, changes only this renderer's own copy.
        Renderer.material.SetFloat(AlphaParaName, RimCurve.Evaluate(0));
    }

	// Update is called once per frame
	void Update () {
        if (usedTime < TotalTime)
        {
            usedTime += Time.deltaTime;
            Renderer.material.SetFloat(AlphaParaName, RimCurve.Evaluate(usedTime / TotalTime));
        }
	}

    void StartFade(float time)
    {
        TotalTime = time;
    }
}

/*
 * Animates two shader floats on chosen material slots of Rend over Duration seconds: _Threshold
 * from MeltCurve and _Alpha from TransrimCurve, skipping slots out of range. With CallByBroadcast,
 * Duration is zeroed on enable so nothing moves until StartFadeOut sets one. Disabling writes the
 * curves' start values back.
 */
using UnityEngine;

public class Melt: MonoBehaviour {

    public bool CallByBroadcast;

    public AnimationCurve MeltCurve = AnimationCurve.Linear(0, 0, 1, 1);
    public AnimationCurve TransrimCurve = AnimationCurve.Linear(0, 0, 1, 1);

    public float Duration;
    public Renderer Rend;

    public int TransrimIndex =1;
    public int MeltIndex;
    float gradient;
    float usedTime;

    bool[] hasMat = new bool[2];
    void OnEnable()
    {
        usedTime = 0;

        if (CallByBroadcast)
            Duration = 0;

        hasMat[0] = Rend.materials.Length > MeltIndex && MeltIndex >= 0;
        hasMat[1] = Rend.materials.Length > TransrimIndex && TransrimIndex >= 0;
        if (hasMat[0])
            gradient = Rend.materials[MeltIndex].GetFloat("_Gradient");
    }

    void OnDisable()
    {
        if (hasMat[0])
            Rend.materials[MeltIndex].SetFloat("_Threshold", (1 - MeltCurve.Evaluate(0)) * (1 + gradient * 2) - gradient);
        if (hasMat[1])
            Rend.materials[TransrimIndex].SetFloat("_Alpha", TransrimCurve.Evaluate(0));
    }

    void Update()
    {
        if (usedTime < Duration)
        {
            usedTime += Time.deltaTime;
            float progress = usedTime / Duration;
            if (hasMat[0])
                Rend.materials[MeltIndex].SetFloat("_Threshold", (1 - MeltCurve.Evaluate(progress)) * (1 + gradient * 2) - gradient);
            if (hasMat[1])
                Rend.materials[TransrimIndex].SetFloat("_Alpha", TransrimCurve.Evaluate(progress));
        }
    }

    void StartFadeOut(float duration)
    {
        Duration = duration;
    }
}

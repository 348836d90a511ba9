/*
 * Keeps each object in GoNeedDelay inactive until this component has updated for time seconds,
 * then activates them every frame; disabling hides them again and restarts the count from zero.
 */
using UnityEngine;

public class GODleay : MonoBehaviour
{
    public GameObject[] GoNeedDelay;
    public float time;
    private float timer;

    void Awake()
    {
        for (int i = 0; i < GoNeedDelay.Length; i++)
        {
            GoNeedDelay[i].SetActive(false);
        }
    }
    void OnDisable()
    {
        for (int i = 0; i < GoNeedDelay.Length; i++)
        {
            GoNeedDelay[i].SetActive(false);
        }
        timer = 0;
    }

    void Update()
    {
        if (timer < time)
            timer += Time.deltaTime;
        else
        {
            for (int i = 0; i < GoNeedDelay.Length; i++)
            {
                GoNeedDelay[i].SetActive(true);
            }
        }
    }
}

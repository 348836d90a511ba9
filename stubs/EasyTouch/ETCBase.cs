// Stand-in for EasyTouch Controls' ETCBase: an on-screen control that registers itself with
// ETCInput under its GameObject name.
using UnityEngine;

public class ETCBase : MonoBehaviour
{
    // Registered on Awake and again on each enable (the entry stays while disabled); a control
    // that wakes later under the same name takes the entry over.
    void Awake()
    {
        Register();
    }

    void OnEnable()
    {
        Register();
    }

    void OnDestroy()
    {
        ETCInput input = ETCInput.Existing;
        ETCBase registered;
        if (input != null && input.controls.TryGetValue(name, out registered) && ReferenceEquals(registered, this))
            input.controls.Remove(name);
    }

    void Register()
    {
        ETCInput.instance.controls[name] = this;
    }
}

/*
 * Input module that only logs. Each Process call writes a line, reports button 0 pressed on
 * joysticks one to four as 0 to 3, and writes a for every frame the A key is held. It sends no
 * events to UI objects.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class JoystickInputModule : BaseInputModule
    {
        public override void Process()
        {
            Debug.Log("process ");
            if (Input.GetKeyDown(KeyCode.Joystick1Button0))
            {
                Debug.Log(0);
            }

            if (Input.GetKeyDown(KeyCode.Joystick2Button0))
            {
                Debug.Log(1);
            }
            if (Input.GetKeyDown(KeyCode.Joystick3Button0))
            {
                Debug.Log(2);
            }
            if (Input.GetKeyDown(KeyCode.Joystick4Button0))
            {
                Debug.Log(3);
            }
            if (Input.GetKey(KeyCode.A))
            {
                Debug.Log("a");
            }
            


        }
    }
}

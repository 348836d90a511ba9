/*
 * Plays a timed camera sequence. Awake turns every listed camera off, and Start turns on entry 0.
 * Update moves to the next entry once the current entry's time has passed, stopping after the last
 * one and leaving it on.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Game
{
    [System.Serializable]
    public class CameraPos
    {
        public Camera Camera;
        public int Index;
        public float time;
    }
	public class CGController : MonoBehaviour {

        public List<CameraPos> Cameras;
	    private float timer;
	    private CameraPos currentCameraPos;
	    public int currentCameraIndex;
	    // Use this for initialization
        
	    void Awake () {
	        for (int i = 0; i < Cameras.Count; i++)
	        {
	            Cameras[i].Camera.gameObject.SetActive(false);
	        }
	    }

        void Start()
        {
            // Cameras must hold at least one entry, since Start reads Cameras[0].
            currentCameraIndex = 0;
            SetCurrentCameraPos(currentCameraIndex);
        }


        void SetCurrentCameraPos(int currentCameraIndex)
        {
            currentCameraPos = Cameras[currentCameraIndex];
            currentCameraPos.Camera.gameObject.SetActive(true);
            for (int i = 0; i < Cameras.Count; i++)
            {
                // Other cameras are switched off by comparing their Index field with the list
                // position, so each entry's Index must match its place in Cameras.
                if (Cameras[i].Index!=currentCameraIndex)
                {
                    Cameras[i].Camera.gameObject.SetActive(false);
                }
            }
        }

	    // Update is called once per frame
	    void Update () {
	        if (currentCameraIndex<Cameras.Count)
	        {
	            timer += Time.deltaTime;
	            // For example, with times 2 and 3, camera 0 shows for 2 s and then camera 1; after
	            // 3 more seconds the index reaches Count and Update stops advancing.
	            if (timer>currentCameraPos.time)
	            {
	                timer = 0;
                    currentCameraIndex++;
                    if (currentCameraIndex<Cameras.Count)
                    {
                        SetCurrentCameraPos(currentCameraIndex);
                    }
	            }
	        }
	    }
	}
}

/*
 * Unity component; its Check method returns true in every case.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;
using GameClient;

public class HeroUnlockChecker : MonoBehaviour {

	public bool Check(){
		return true;

	}
}

/*
 * Holds the Text meant for the version; enabling it changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UI;
using System;

namespace UI
{
	public class Version : MonoBehaviour 
	{
		public Text VersionTxt;	// version text
		public void OnEnable()
		{
		}
	}
}

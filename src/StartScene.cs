/*
 * Quits on Escape, and StartScrene loads the scene with the given build index.
 */
using System;
using UnityEngine;

[Serializable]
public class StartScene : MonoBehaviour
{
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public virtual void StartScrene(int count)
	{
		Application.LoadLevel(count);
	}
}

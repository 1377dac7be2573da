/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class GzTimerInterface : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
